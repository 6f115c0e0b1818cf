/*
 * Turns the first icon in a file into a WPF image wrapped in TileImageSource. It extracts a large
 * icon handle through shell32, converts it to a GDI+ bitmap and then to a BitmapSource, and frees
 * the native GDI bitmap and icon handles afterwards. Returns null for a null path or when no icon
 * could be extracted.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace MainApp.Library
{
    internal static class IconHelper
    {
        public static TileImageSource ToImageSource(string iconPath)
        {
            if (iconPath == null)
            {
                return null;
            }

            var hIcon = new IntPtr[1];

            // Requests one large icon at index 0. The small-icon array is null, so no small icon
            // is requested. The result counts the icons extracted.
            var numIconsExtracted = NativeMethods.ExtractIconEx(iconPath, 0, hIcon, null, 1);

            if (numIconsExtracted > 0)
            {
                try
                {
                    using (var icon = Icon.FromHandle(hIcon[0]))
                    {
                        using (var bitmap = icon.ToBitmap())
                        {
                            var hbitmap = bitmap.GetHbitmap();

                            var bitmapSource = Imaging.CreateBitmapSourceFromHBitmap(
                                hbitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

                            // GetHbitmap hands over a new GDI bitmap that the caller must free
                            // with DeleteObject once the BitmapSource has been created.
                            NativeMethods.DeleteObject(hbitmap);

                            return new TileImageSource(bitmapSource);
                        }
                    }
                }
                finally
                {
                    // Icon.FromHandle does not own the handle, so disposing the Icon leaves it
                    // alive. It is destroyed here, which also happens when the conversion throws.
                    foreach (var h in hIcon)
                    {
                        NativeMethods.DestroyIcon(h);
                    }
                }
            }

            return null;
        }

        private static class NativeMethods
        {
            [DllImport("shell32.dll", CharSet = CharSet.Auto)]
            public static extern uint ExtractIconEx(string szFileName, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

            [DllImport("gdi32.dll", SetLastError = true)]
            public static extern bool DeleteObject(IntPtr hObject);

            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool DestroyIcon(IntPtr hIcon);
        }
    }
}
