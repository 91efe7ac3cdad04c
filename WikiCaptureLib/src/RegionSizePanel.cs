/*
 * A small label placed on the MaskCanvas beside the selection, showing its size in pixels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WikiCaptureLib
{
    public class RegionSizePanel : Border
    {
        private readonly TextBlock text = new TextBlock();

        /// <summary>
        /// The position is set through the Canvas attached properties, so it takes effect only
        /// while the panel sits in a Canvas.
        /// </summary>
        public RegionSizePanel(double left, double top)
        {
            Canvas.SetLeft(this, left);
            Canvas.SetTop(this, top);
            this.Background = Utils.MaskWindowBackground;
            this.Padding = new Thickness(4, 2, 4, 2);
            // With hit testing off, the label takes no mouse input, so clicks and drags over it
            // reach the elements beneath.
            this.IsHitTestVisible = false;
            text.Foreground = Brushes.White;
            this.Child = text;
        }

        public void SetRegionSizeText(double width, double height)
        {
            // Each side is rounded on its own, so 120.4 by 79.6 shows "120 x 80". Math.Round
            // rounds midpoints to even, so 2.5 shows as 2.
            text.Text = string.Format("{0} x {1}", Math.Round(width), Math.Round(height));
        }
    }
}
