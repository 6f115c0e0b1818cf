/*
 * Declares the part of Windows Installer's COM automation interface this program calls, bound by
 * dispatch IDs. It covers listing the related product codes for an upgrade code and reading a
 * product property through the ProductInfo indexer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WindowsInstaller
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000C1090-0000-0000-C000-000000000046")]
    public interface Installer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(40)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        StringList get_RelatedProducts([MarshalAs(UnmanagedType.BStr), In] string UpgradeCode);

        /// <summary>
        /// Called as installer[productCode, attribute]; the indexer name and dispatch ID 18 map it
        /// to the ProductInfo property.
        /// </summary>
        [IndexerName("ProductInfo")]
        [DispId(18)]
        string this[[MarshalAs(UnmanagedType.BStr), In] string Product, [MarshalAs(UnmanagedType.BStr), In] string Attribute]
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
