/*
 * Gives callers the public entry point for a screen capture: StartCaputre opens a MaskWindow bound
 * to this instance, and the canvas later reports the outcome through one of three events, raised
 * with a null sender, with the bitmap wrapped in ScreenCaputredEventArgs.
 */
using System;
using System.Windows;
using System.Drawing;

namespace WikiCaptureLib
{
    public class ScreenCaputredEventArgs : EventArgs
    {
        /// <summary>
        /// The bitmap can be null when cropping failed.
        /// </summary>
        public System.Drawing.Bitmap Bmp { get; private set; }
        public ScreenCaputredEventArgs(System.Drawing.Bitmap bmp)
        {
            this.Bmp = bmp;
        }
    }

    public enum CaptureType
    {
        Normal,
        Irregular
    }

    public class ScreenCapture
    {
        public event EventHandler<EventArgs> ScreenCaputreCancelled;
        public event EventHandler<ScreenCaputredEventArgs> ScreenCaputreSaved;
        public event EventHandler<ScreenCaputredEventArgs> ScreenCaputreCompleted;

        /// <summary>
        /// Convenience overload that passes no default selection size.
        /// </summary>
        public void StartCaputre(int timeOutSeconds, CaptureType captureType,
            string exitText, string completeText)
        {
            StartCaputre(timeOutSeconds, null, captureType,
                exitText, completeText);          
        }

        public void StartCaputre(int timeOutSeconds, System.Windows.Size? defaultSize, CaptureType captureType,
        string exit, string complete)
        {
            MaskWindow window = new MaskWindow(this);

            window.ShowMaskWindow(timeOutSeconds, defaultSize, captureType);
            // Language is bound after the window is shown.
            window.BindLanguage(exit, complete);
        }

        internal void OnScreenCaputreCompleted(object sender, System.Drawing.Bitmap capturedBmp)
        {
            // Raised with no handlers attached, the result is simply dropped.
            if (ScreenCaputreCompleted != null)
            {
                ScreenCaputreCompleted(sender, new ScreenCaputredEventArgs(capturedBmp));
            }
        }

        internal void OnScreenCaputreCancelled(object sender)
        {
            if (ScreenCaputreCancelled != null)
            {
                ScreenCaputreCancelled(sender, EventArgs.Empty);
            }
        }
        internal void OnScreenCaputreSaved(object sender, System.Drawing.Bitmap capturedBmp)
        {
            if (ScreenCaputreSaved != null)
            {
                ScreenCaputreSaved(sender, new ScreenCaputredEventArgs(capturedBmp));
            }
        }
    }
}
