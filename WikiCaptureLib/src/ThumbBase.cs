/*
 * Thumb that drags the RegionObject containing it across a canvas: drag start hides the mask
 * canvas toolbar, each step moves the target and the selection region, and drag end shows the
 * toolbar at the region's bottom-right corner.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace WikiCaptureLib
{
    class ThumbBase : Thumb
    {
        public RegionObject Target { get; private set; }

        public ThumbBase()
        {
            this.FocusVisualStyle = null;
            DragDelta += OnDragDelta;
            DragStarted += OnDragStarted;
            DragCompleted += OnDragCompleted;
        }

        protected virtual void OnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (Target == null) return;
            Rect region = Target.MaskCanvas.SelectionRegion;
            Target.MaskCanvas.CreateToolBar(region.Right, region.Bottom);
        }

        protected virtual void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (Target == null) return;
            // Target needs Canvas.Left and Top set; left 100 with a horizontal change of 15 gives
            // 115, and the rect keeps the target's current size.
            double left = Canvas.GetLeft(Target) + e.HorizontalChange;
            double top = Canvas.GetTop(Target) + e.VerticalChange;
            Canvas.SetLeft(Target, left);
            Canvas.SetTop(Target, top);
            Target.MaskCanvas.UpdateSelectionRegion(new Rect(left, top, Target.ActualWidth, Target.ActualHeight));
        }

        protected virtual void OnDragStarted(object sender, DragStartedEventArgs e)
        {
            if (Target == null) return;
            Target.MaskCanvas.RemoveToolBar();
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            // Resolved again on each visual parent change; while null, every drag handler does
            // nothing.
            Target = Utils.GetDependencyObject<RegionObject>(this);
        }
    }
}
