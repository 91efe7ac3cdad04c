/*
 * Draws a background grid of vertical and horizontal lines over the visible world area of a
 * viewport. Draw reads the viewport bounds and picks a power-of-ten step near one tenth of the
 * shorter visible span. It then walks each axis from the first multiple of that step up to the
 * maximum and adds one Line per multiple to the canvas. Every tenth multiple uses the primary
 * brush and the rest use the secondary brush; the line through zero is never drawn. The
 * constructor sets both colors, which creates the brushes, before calling the base Update.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MathCurve.Core.Common;

namespace MathCurve.Core.Charts.Layers
{
    public sealed class CartesianGridLayer : Layer
    {
        /// <summary>
        /// Held by reference and read again on each Draw, so the grid follows the viewport's bounds
        /// and scale at the time of drawing.
        /// </summary>
        private readonly ViewPort2D _viewPort2D;
        
        private Color _colorPrimary;
        private Color _colorSecondary;
        private SolidColorBrush _strokePrimary;
        private SolidColorBrush _strokeSecondary;
        private bool _drawSecondary = true;

        /// <summary>
        /// Setting a color builds a new brush, so lines already on the canvas keep the old brush
        /// until the grid is drawn again.
        /// </summary>
        public Color ColorPrimary
        {
            get { return _colorPrimary; }
            set
            {
                _colorPrimary = value;
                _strokePrimary = new SolidColorBrush(_colorPrimary);
            }
        }

        public Color ColorSecondary
        {
            get { return _colorSecondary; }
            set
            {
                _colorSecondary = value;
                _strokeSecondary = new SolidColorBrush(_colorSecondary);
            }
        }

        public bool DrawSecondary
        {
            get { return _drawSecondary; }
            set
            {
                _drawSecondary = value;
            }
        }

        protected override void Draw(Canvas layer)
        {
            var minx = _viewPort2D.MinX;
            var maxx = _viewPort2D.MaxX;
            var miny = _viewPort2D.MinY;
            var maxy = _viewPort2D.MaxY;

            // Example: a span of 20 by 8 gives min 8, log10 0.90, rounded to 1, minus 1 gives 0,
            // so the step is 10^0 = 1. A span of 400 gives log10 2.6, rounded to 3, so the step is
            // 100.
            var helpDistance = Math.Pow(10, Math.Round(Math.Log10(Math.Min(maxx - minx, maxy - miny)))-1);

            var p0 = _viewPort2D.ToScreenPoint(minx, miny);
            var p1 = _viewPort2D.ToScreenPoint(maxx, maxy);

            int iter;
            double curx, cury;
            Point2D p ;

            // iter is the index of the first multiple at or above minx. For minx -3.5 and step 1,
            // Ceiling gives -3. C# keeps the sign in %, so -10 % 10 == 0 and negative tenth lines
            // are also primary.
            iter = (int)(Math.Ceiling(minx / helpDistance));
            curx = iter * helpDistance;
            while (curx <= maxx)
            {
                bool isPrimary = (iter % 10 == 0);

                // The condition reduces to isPrimary || _drawSecondary. iter, not curx, decides
                // the line kind because curx is built by repeated addition.
                if (iter != 0 && (isPrimary  || (_drawSecondary && !isPrimary)))
                {
                    // Only X of p is used; the line runs from the screen Y of miny to that of
                    // maxy.
                    p = _viewPort2D.ToScreenPoint(curx, 0);
                    layer.Children.Add(
                        new Line
                            {
                                Stroke = isPrimary ? _strokePrimary : _strokeSecondary,
                                StrokeThickness = 1,
                                X1 = p.X,
                                Y1 = p0.Y,
                                X2 = p.X,
                                Y2 = p1.Y,
                            }
                        );
                }
                iter++;
                curx += helpDistance;
            }


            iter = (int)(Math.Ceiling(miny / helpDistance));
            cury = iter * helpDistance;
            while (cury <= maxy)
            {
                bool isPrimary = (iter % 10 == 0);

                if (iter != 0 && (isPrimary || (_drawSecondary && !isPrimary)))
                {
                    // Only Y of p is used; the line runs from the screen X of minx to that of
                    // maxx.
                    p = _viewPort2D.ToScreenPoint(0, cury);
                    layer.Children.Add(
                        new Line
                            {
                                Stroke = isPrimary ? _strokePrimary : _strokeSecondary,
                                StrokeThickness = 1,
                                X1 = p0.X,
                                Y1 = p.Y,
                                X2 = p1.X,
                                Y2 = p.Y,
                            }
                        );
                }
                iter++;
                cury += helpDistance;
            }
        }

        public CartesianGridLayer(ViewPort2D viewPort2D)
        {
            _viewPort2D = viewPort2D;
            ColorPrimary = Color.FromArgb(0xff, 0xcc, 0xcc, 0xcc);
            ColorSecondary = Color.FromArgb(0xff, 0xe0, 0xe0, 0xe0);
            Update();
        }
    }
}
