/*
 * Declares the Windows Installer string collection returned by RelatedProducts, accessed by
 * dispatch ID. The indexer is the default member, ID 0, and Count is ID 1.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WindowsInstaller
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("000C1095-0000-0000-C000-000000000046")]
    public interface StringList : IEnumerable
    {
        [DispId(0)]
        string this[int Index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// An empty list has Count 0, which TryGetInstalledProduct checks before reading item 0.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
        }
    }
}
