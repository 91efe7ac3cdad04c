using System.Windows;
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
        }

        protected virtual void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
        }

        protected virtual void OnDragStarted(object sender, DragStartedEventArgs e)
        {
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            Target = Utils.GetDependencyObject<RegionObject>(this);
        }
    }
}
