/*
 * The selected region of a Normal capture: a border around the region with a ThumbBase over
 * it, so that dragging the region moves it on the MaskCanvas.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace WikiCaptureLib
{
    public class RegionObject : Border
    {
        internal MaskCanvas MaskCanvas { get; private set; }

        public RegionObject(MaskCanvas maskCanvas)
        {
            this.MaskCanvas = maskCanvas;
            this.MinWidth = 5;
            this.MinHeight = 5;
            this.BorderBrush = Utils.SelectionBorderBrush;
            this.BorderThickness = Utils.SelectionBorderThickness;

            // A transparent face that takes the mouse instead of the thumb's default look
            FrameworkElementFactory face = new FrameworkElementFactory(typeof(Border));
            face.SetValue(Border.BackgroundProperty, Brushes.Transparent);
            this.Child = new ThumbBase
            {
                Cursor = Cursors.SizeAll,
                Template = new ControlTemplate(typeof(Thumb)) { VisualTree = face }
            };
        }
    }
}
