/*
 * Example of the three libraries in one window: a GraphChart with a function and points, a
 * MathML formula built by SymbolFactory, and a button that starts a screen capture.
 * WPF runs on Windows only.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using MathCurve.Core.Charts;
using MathCurve.Core.Common;
using MathML.Render.Core.Symbols;
using WikiCaptureLib;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// WPF needs its UI thread to run as a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var chart = new GraphChart { Width = 480, Height = 320 };
            chart.AddFunction("sin(x)*x", -10, 10, 200);
            var points = new List<Point2D>();
            // x takes the values -8, -6, …, 8, which gives nine points on y = x/2, such as (4, 2).
            for (int x = -8; x <= 8; x += 2)
                points.Add(new Point2D(x, x / 2.0));
            // AddPoints takes a list of point lists, so this adds one list.
            chart.AddPoints(new List<List<Point2D>> { points });

            XElement formula = XElement.Parse(
                "<mrow><mi>x</mi><mo>=</mo><mfrac><mn>1</mn><msqrt><mi>y</mi></msqrt></mfrac></mrow>");
            bool ok;
            // The root name here is "mrow", so the factory builds a MathRow at level 0.
            BaseControl symbol = SymbolFactory.CreateSymbol(formula.Name.ToString(), formula, 0, out ok);

            var status = new TextBlock { Margin = new Thickness(4) };
            var button = new Button { Content = "Capture", Margin = new Thickness(4) };
            var image = new Image { MaxHeight = 200 };
            var capture = new ScreenCapture();
            capture.ScreenCaputreCompleted += (sender, e) =>
            {
                // A null Bmp means nothing was captured. Only a non-null bitmap is converted
                // through a PNG stream and shown.
                status.Text = e.Bmp == null ? "Nothing captured" : "Captured " + e.Bmp.Width + " x " + e.Bmp.Height;
                if (e.Bmp != null) image.Source = Utils.ToBitmapSource(e.Bmp);
            };
            capture.ScreenCaputreCancelled += (sender, e) => status.Text = "Cancelled";
            // The handlers above are attached before any click, so the first capture already
            // updates the status line.
            button.Click += (sender, e) => capture.StartCaputre(30, CaptureType.Normal, "Exit", "Complete");

            var panel = new StackPanel();
            panel.Children.Add(chart);
            panel.Children.Add(symbol);
            panel.Children.Add(button);
            panel.Children.Add(status);
            panel.Children.Add(image);

            // The ScrollViewer lets the stacked content scroll when it is taller than the 800-unit
            // window.
            var window = new Window { Title = "Example", Content = new ScrollViewer { Content = panel }, Width = 520, Height = 800 };
            // Run shows the window and keeps Main in the dispatcher loop until the application
            // shuts down.
            new Application().Run(window);
        }
    }
}
