/*
 * Draws a freehand selection over a capture mask and reports when the stroke ends. A Path sized to
 * the mask canvas fills a GeometryGroup that pairs the traced figure with a canvas-sized
 * rectangle, so the background covers everything except the trace. A stylus or mouse press
 * restarts the figure, and each captured move appends a line segment and a point. Release places
 * the mask canvas toolbar at the last point, locks the object and raises Completed, after which
 * every input handler returns at once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WikiCaptureLib
{
    /// <summary>
    /// 不規則のオブジェクトクラス
    /// </summary>
    public class IrregularObject : System.Windows.Controls.Grid
    {
        /// <summary>
        /// Set only when a stroke finishes and never cleared, so the traced shape stays fixed from
        /// then on.
        /// </summary>
        bool isCompleted = false;
        MaskCanvas maskCanvas = null;
        public Brush BackgroundBrush;

        PathFigure pf;
        PathGeometry geometry;
        Point startPoint;
        List<Point> points;

        public event EventHandler Completed;

        public Rect Bounds
        {
            // Measures only the traced figure, not the canvas rectangle beside it in the group.
            get { return geometry.Bounds; }
        }

        /// <summary>
        /// 不規則を構成する座標を取得
        /// </summary>
        public Point[] Points
        {
            // Returns a new array each call; it holds only the positions recorded by moves, not
            // the press position.
            get { return points.ToArray(); }
        }

        /// <summary>
        /// 不規則のオブジェクトクラスのインスタンスを初期化
        /// </summary>
        /// <param name="maskCanvas">キャプチャのターゲットとなるキャンバスのインスタンス</param>
        /// <param name="background">背景のブラシ</param>
        /// <param name="selectionBorderBrush">選択範囲の枠線のブラシ</param>
        public IrregularObject(MaskCanvas maskCanvas, Brush background, Brush selectionBorderBrush)
        {
            this.maskCanvas = maskCanvas;
            // Size is read from the mask canvas's current ActualWidth and ActualHeight, so the
            // canvas must already be laid out; at zero size the surrounding rectangle has no area.
            var path = new Path()
            {
                Width = maskCanvas.ActualWidth,
                Height = maskCanvas.ActualHeight,
                Fill = background,
                StrokeThickness = 1.0,
                Stroke = selectionBorderBrush,
                SnapsToDevicePixels = true,
                UseLayoutRounding = true,
            };
            RenderOptions.SetBitmapScalingMode(path, BitmapScalingMode.NearestNeighbor);

            // Under EvenOdd, area inside both the trace and the rectangle is left unfilled, which
            // cuts the selection out of the background.
            var geometryGroup = new GeometryGroup()
            {
                FillRule = FillRule.EvenOdd,
            };
            path.Data = geometryGroup;

            this.points = new List<Point>();
            geometry = new PathGeometry();
            pf = new PathFigure();
            // Closing the figure joins the last point back to the press position, so the region
            // stays enclosed wherever the stroke ends.
            pf.IsClosed = true;
            geometry.Figures.Add(pf);

            geometryGroup.Children.Add(geometry);

            var rectGeometry = new RectangleGeometry();
            rectGeometry.Rect = new Rect(0, 0, path.Width, path.Height);
            geometryGroup.Children.Add(rectGeometry);

            Children.Add(path);
        }

        #region Event handler

        protected override void OnStylusDown(StylusDownEventArgs e)
        {
            if (isCompleted)
                return;

            base.OnStylusDown(e);

            CaptureStylus();
            ProcessMouseDown(e.GetPosition(this));
        }

        protected override void OnStylusMove(StylusEventArgs e)
        {
            if (isCompleted)
                return;

            base.OnStylusMove(e);

            if (!IsStylusCaptured)
                return;

            ProcessMouseMove(e.GetPosition(this));
        }

        protected override void OnStylusUp(StylusEventArgs e)
        {
            if (isCompleted)
                return;

            base.OnStylusUp(e);

            if (!IsStylusCaptured)
                return;

            ReleaseStylusCapture();

            if (maskCanvas == null)
                return;

            // With no moves recorded, the toolbar is placed at the press position.
            Point lastPoint = points.Count > 0 ? points[points.Count - 1] : startPoint;
            maskCanvas.CreateToolBar(lastPoint.X, lastPoint.Y);
            isCompleted = true;
            OnCompleted(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (isCompleted)
                return;

            base.OnMouseDown(e);

            // Stylus input also raises promoted mouse events that carry a StylusDevice; skipping
            // them keeps pen strokes on the stylus handlers alone.
            if(e.StylusDevice != null)
                return;

            CaptureMouse();
            ProcessMouseDown(e.GetPosition(this));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (isCompleted)
                return;

            base.OnMouseMove(e);

            // Any mouse button can start a stroke, but moves add points only while the left button
            // is held.
            if (!IsMouseCaptured || (e.LeftButton != MouseButtonState.Pressed))
                return;

            ProcessMouseMove(e.GetPosition(this));
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (isCompleted)
                return;

            base.OnMouseUp(e);

            if (!IsMouseCaptured)
                return;

            ReleaseMouseCapture();

            if (maskCanvas == null)
                return;

            Point lastPoint = points.Count > 0 ? points[points.Count - 1] : startPoint;
            maskCanvas.CreateToolBar(lastPoint.X, lastPoint.Y);
            isCompleted = true;
            OnCompleted(this, EventArgs.Empty);
        }

        #endregion

        void ProcessMouseDown(Point position)
        {
            startPoint = position;
            pf.StartPoint = startPoint;
            // Discarding earlier segments and points lets a new press start a fresh outline.
            pf.Segments.Clear();
            points.Clear();
        }

        void ProcessMouseMove(Point position)
        {
            Point p = position;
            LineSegment ls = new LineSegment(p, true);
            pf.Segments.Add(ls);
            points.Add(p);
        }

        void OnCompleted(object sender, EventArgs e)
        {
            if (Completed == null)
            {
                return;
            }

            Completed(sender, e);
        }
    }
}
