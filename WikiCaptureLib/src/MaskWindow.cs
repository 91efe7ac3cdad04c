/*
 * The borderless, transparent, topmost window over the whole primary screen that holds the
 * MaskCanvas of one capture, and closes it on a time-out.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace WikiCaptureLib
{
    public class MaskWindow : Window
    {
        private readonly MaskCanvas maskCanvas = new MaskCanvas();
        private DispatcherTimer timer;

        public ScreenCapture ScreenCapture { get; private set; }

        public MaskWindow(ScreenCapture screenCapture)
        {
            this.ScreenCapture = screenCapture;
            this.WindowStyle = WindowStyle.None;
            this.AllowsTransparency = true;
            this.Background = Brushes.Transparent;
            this.ResizeMode = ResizeMode.NoResize;
            this.ShowInTaskbar = false;
            this.Topmost = true;
            this.Left = 0;
            this.Top = 0;
            this.Width = SystemParameters.PrimaryScreenWidth;
            this.Height = SystemParameters.PrimaryScreenHeight;
        }

        public void ShowMaskWindow(int timeOutSeconds, Size? defaultSize, CaptureType type)
        {
            maskCanvas.MaskWindow = this;
            maskCanvas.CaptureScreenType = type;
            maskCanvas.DefaultSize = defaultSize;
            // Fully transparent pixels let the mouse through, so the background keeps an alpha of 1
            maskCanvas.Background = new SolidColorBrush(Color.FromArgb(1, 255, 255, 255));
            if (defaultSize != null)
            {
                Size size = defaultSize.Value;
                maskCanvas.SelectionRegion = new Rect((Width - size.Width) / 2, (Height - size.Height) / 2, size.Width, size.Height);
            }
            this.Content = maskCanvas;

            if (timeOutSeconds > 0)
            {
                timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(timeOutSeconds) };
                timer.Tick += (sender, e) =>
                {
                    CancelCapture();
                    ScreenCapture.OnScreenCaputreCancelled(this);
                };
                timer.Start();
            }

            Show();
            Activate();
        }

        // The canvas creates its toolbar when loaded, so the texts are handed on again then
        public void BindLanguage(string exit, string complete)
        {
            maskCanvas.BindLanguage(exit, complete);
            maskCanvas.Loaded += (sender, e) => maskCanvas.BindLanguage(exit, complete);
        }

        public void CancelCapture()
        {
            if (timer != null) timer.Stop();
            Close();
        }
    }
}
