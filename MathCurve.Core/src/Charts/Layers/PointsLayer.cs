/*
 * Renders the point sequences of a drawing object onto a canvas. Draw asks the object for its
 * sequences within the viewport's region, then walks each one in order. It joins consecutive
 * points with lines when the object's DrawLines flag is set and marks each point with a circle
 * when DrawPoints is set. Lines go into a child canvas added before the points canvas, so markers
 * stack above every line. When DrawShadow is set, each shape gets a light gray copy, offset one
 * pixel, drawn before it. The stroke brush is taken from the object's color once, in the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MathCurve.Core.Charts.DrawingObjects;
using MathCurve.Core.Common;

namespace MathCurve.Core.Charts.Layers
{
    public class PointsLayer : Layer
    {
        private readonly ViewPort2D _viewPort2D;
        
        private SolidColorBrush _stroke;
        private SolidColorBrush _fill;
        private SolidColorBrush _shadow;

        private DrawingObject _drawingObject;

        protected override void Draw(Canvas layer)
        {
            // The current viewport Region is passed in, so the object supplies only what falls in
            // the visible area; each sequence yields Point2D values.
            var sequences = _drawingObject.Sequences(_viewPort2D.Region);

            Point2D previous;

            var linesCanvas = new Canvas();
            var pointsCanvas = new Canvas();

            layer.Children.Add(linesCanvas);
            layer.Children.Add(pointsCanvas);

            foreach (var sequence in sequences)
            {
                // Reset for each sequence, so no line joins the end of one sequence to the start
                // of the next.
                previous = null;
                foreach (var point in sequence)
                {
                    if (_drawingObject.DrawLines && previous != null)
                    {
                        DrawLine(previous, point, linesCanvas);
                    }
                    if (_drawingObject.DrawPoints)
                    {
                        DrawPoint(point, pointsCanvas);
                    }
                    previous = point;
                }
            }
        }

        /// <summary>
        /// Places a 6 by 6 circle with its Margin. Subtracting 3 centers it on the screen point,
        /// and the shadow's offset of 2 shifts it one pixel right and down. Example: p = (100, 50)
        /// gives margin (97, 47) for the marker and (98, 48) for the shadow.
        /// </summary>
        private void DrawPoint(Point2D point, Canvas layer)
        {
            var p = _viewPort2D.ToScreenPoint(point);
            if (_drawingObject.DrawShadow)
            {
                layer.Children.Add(
                    new Ellipse
                        {
                            Stroke = _shadow,
                            StrokeThickness = 1,
                            Width = 6,
                            Height = 6,
                            Margin = new Thickness(p.X - 2, p.Y - 2, 0, 0)
                        }
                    );
            }
            layer.Children.Add(
                new Ellipse
                    {
                        Stroke = _stroke,
                        Fill = _fill,
                        StrokeThickness = 1,
                        Width = 6,
                        Height = 6,
                        Margin = new Thickness(p.X - 3, p.Y - 3, 0, 0)
                    }
                );
        }

        /// <summary>
        /// Both endpoints go through the viewport transform. The shadow copy is shifted by +1 in X
        /// and Y and is added first, so the colored line covers it.
        /// </summary>
        private void DrawLine(Point2D point1, Point2D point2, Canvas layer)
        {
            var p1 = _viewPort2D.ToScreenPoint(point1);
            var p2 = _viewPort2D.ToScreenPoint(point2);

            if(_drawingObject.DrawShadow)
            {
                layer.Children.Add(
                    new Line
                        {
                            Stroke = _shadow,
                            StrokeThickness = 1,
                            X1 = p1.X + 1,
                            Y1 = p1.Y + 1,
                            X2 = p2.X + 1,
                            Y2 = p2.Y + 1,
                        }
                    );
            }

            layer.Children.Add(
                    new Line
                        {
                            Stroke = _stroke,
                            StrokeThickness = 1,
                            X1 = p1.X,
                            Y1 = p1.Y,
                            X2 = p2.X,
                            Y2 = p2.Y,
                        }
                    );
        }

        /// <summary>
        /// Fill is white, so markers show as hollow circles in the object's color.
        /// </summary>
        public PointsLayer(ViewPort2D viewPort2D, DrawingObject drawingObject)
        {
            _viewPort2D = viewPort2D;

            _drawingObject = drawingObject;

            _stroke = new SolidColorBrush(drawingObject.Color);
            _fill = new SolidColorBrush(Colors.White);
            _shadow = new SolidColorBrush(Colors.LightGray);
            Update();
        }
    }
}
