/*
 * Helpers of the capture: the screen snapshot, the mask's brushes, DPI conversion between
 * device-independent units and pixels, conversion between WPF and System.Drawing bitmaps, and
 * the visual ancestor lookup.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WikiCaptureLib
{
    public static class Utils
    {
        /// <summary>
        /// Black at alpha 0x80 of 0xFF, so it is half transparent; RegionSizePanel uses it as its
        /// background.
        /// </summary>
        public static readonly Brush MaskWindowBackground = new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0));
        public static readonly Brush SelectionBorderBrush = new SolidColorBrush(Color.FromRgb(0x1E, 0x90, 0xFF));
        public static readonly Thickness SelectionBorderThickness = new Thickness(1);

        // The primary screen in pixels
        public static System.Drawing.Bitmap GetScreenSnapshot()
        {
            // The bounds are in pixels. CopyFromScreen copies from the screen's top-left corner to
            // the bitmap's origin, and the caller owns the returned bitmap and must dispose it.
            System.Drawing.Rectangle bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(bounds.Width, bounds.Height);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(bounds.Location, System.Drawing.Point.Empty, bounds.Size);
            }
            return bitmap;
        }

        public static double GetCurrentDpi()
        {
            // A Graphics made from a zero handle refers to the screen. Only the horizontal DPI is
            // read, and ToRectangle uses it for both axes.
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                return g.DpiX;
            }
        }

        // Device-independent units (1/96 inch) to pixels
        public static double ResizeValueFromDpi(double value)
        {
            // At 144 DPI, 100 units become 100 × 144 / 96 = 150 pixels. At 96 DPI the value is
            // unchanged.
            return value * GetCurrentDpi() / 96;
        }

        public static System.Drawing.Rectangle ToRectangle(Rect rect)
        {
            // The int casts truncate rather than round, so 10.7 units at 96 DPI become 10. The DPI
            // is queried once for each of the four values.
            return new System.Drawing.Rectangle((int)ResizeValueFromDpi(rect.X), (int)ResizeValueFromDpi(rect.Y),
                (int)ResizeValueFromDpi(rect.Width), (int)ResizeValueFromDpi(rect.Height));
        }

        public static System.Drawing.Bitmap BitmapSourceToBitmap(BitmapSource source)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(source));
                encoder.Save(stream);
                // A GDI+ bitmap loaded from a stream needs that stream for its whole life. Copying
                // it into a new Bitmap lets both the stream and the first bitmap be disposed.
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(stream))
                {
                    return new System.Drawing.Bitmap(bitmap);
                }
            }
        }

        public static BitmapSource ToBitmapSource(System.Drawing.Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                // Rewinding is needed because Save leaves the position at the end, and the decoder
                // would read nothing.
                stream.Position = 0;
                // OnLoad decodes all pixels now, so the frame stays usable after the using block
                // disposes the stream.
                return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            }
        }

        // The nearest visual ancestor of type T, or null
        public static T GetDependencyObject<T>(DependencyObject obj) where T : DependencyObject
        {
            // The search starts at the parent, so obj itself is never returned even when it is a
            // T.
            DependencyObject parent = VisualTreeHelper.GetParent(obj);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }
    }
}
