/*
 * Pairs an image with a tile background colour taken from its top-left pixel. The colour is worked
 * out once in the constructor and also exposed as a solid brush. Images that are not bitmaps, or
 * whose top-left pixel is fully transparent, fall back to a fixed blue.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MainApp.Library
{
    internal class TileImageSource
    {
        public TileImageSource(ImageSource imageSource)
        {
            ImageSource = imageSource;
            TileColor = CalculateTileColor();

            TileBrush = new SolidColorBrush(TileColor);
        }

        private struct PixelColor
        {
            // 4 bytes per pixel
            public byte Blue;
            public byte Green;
            public byte Red;
            public byte Alpha;
        }

        private Color CalculateTileColor()
        {
            Color defaultColor = Color.FromRgb(0, 120, 215);

            var bitmapSource = ImageSource as BitmapSource;

            if (bitmapSource != null)
            {
                if (bitmapSource.Format != PixelFormats.Bgra32)
                {
                    // Converting to Bgra32 guarantees four bytes per pixel in blue, green, red,
                    // alpha order, which the indexing below relies on.
                    bitmapSource = new FormatConvertedBitmap(bitmapSource, PixelFormats.Bgra32, null, 0);
                }

                int bytesPerPixel = 4;
                byte[] pixels = new byte[bytesPerPixel];

                // Copies only the pixel at (0,0). The stride is one full row in bytes, for example
                // 4 × 32 = 128 for an image 32 units wide.
                bitmapSource.CopyPixels(new System.Windows.Int32Rect(0, 0, 1, 1), pixels, bytesPerPixel * (int)bitmapSource.Width, 0);

                // Bgra32 stores bytes as blue, green, red, alpha, so index 3 is alpha and index 0
                // is blue.
                var color = Color.FromArgb(pixels[3], pixels[2], pixels[1], pixels[0]);

                // An alpha of 0 means the corner is fully transparent, so the default colour is
                // used instead.
                if (color.A != 0)
                {
                    return color;
                }
            }

            return defaultColor;
        }

        public ImageSource ImageSource { get; }

        public Color TileColor { get; }

        public System.Windows.Media.Brush TileBrush { get; }
    }
}
