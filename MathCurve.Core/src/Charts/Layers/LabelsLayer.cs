/*
 * Draws numeric tick labels along the x and y axes of a viewport onto a WPF canvas. Draw picks one
 * label step from the smaller of the two visible spans. It clamps the screen position of the
 * origin into the viewport so labels stay visible when an axis is off-screen, and it changes label
 * placement when the origin is within 12 pixels of the bottom or right edge. It then walks
 * multiples of the step along each axis, adds a TextBlock for every tenth one, and drops labels
 * that would run past the right or bottom edge.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MathCurve.Core.Common;

namespace MathCurve.Core.Charts.Layers
{
    public sealed class LabelsLayer :
        Layer
    {
        private readonly ViewPort2D _viewPort2D;

        private Color _color;
        /// <summary>
        /// Setting the color also replaces the brush, and this setter is the only place _stroke is
        /// written.
        /// </summary>
        public Color ColorPrimary
        {
            get { return _color; }
            set
            {
                _color = value;
                _stroke = new SolidColorBrush(_color);
            }
        }
        SolidColorBrush _stroke;

        protected override void Draw(Canvas layer)
        {
            double minX = _viewPort2D.MinX;
            double maxX = _viewPort2D.MaxX;
            double minY = _viewPort2D.MinY;
            double maxY = _viewPort2D.MaxY;
            
            Point2D zero_zero = _viewPort2D.ToScreenPoint(0, 0);

            // The step is 10^(floor(log10(smaller span)) - 1). Example: spans 20 and 8 give
            // log10(8) ≈ 0.9, floor 0, step 0.1. Only every tenth multiple gets a label, so labels
            // fall at multiples of 1.
            double step = Math.Pow(10, Math.Floor(Math.Log10(Math.Min(maxX - minX, maxY - minY))) - 1);

            bool drawCentersInQuadrantOne = false,
                drawCentersInQuadrantTwo = false,
                drawCentersInQuadrantThree = false;

            // An off-screen origin is clamped to the edge, half a pixel in at the top or left, so
            // the other axis's labels still have a line to sit on.
            if (zero_zero.Y < 0)
                zero_zero.Y = 0.5;
            // This is checked before the clamp, so an origin below the view also puts the x labels
            // above the bottom edge.
            if (zero_zero.Y > _viewPort2D.Height - 12)
                drawCentersInQuadrantThree = true;
            if (zero_zero.Y > _viewPort2D.Height)
                zero_zero.Y = _viewPort2D.Height;

            if (zero_zero.X < 0)
                zero_zero.X = 0.5;
            if (zero_zero.X > _viewPort2D.Width - 12)
                drawCentersInQuadrantTwo = true;
            if (zero_zero.X > _viewPort2D.Width)
                zero_zero.X = _viewPort2D.Width - 0.5;

            // val counts steps from zero, so val % 10 == 0 picks every tenth multiple and val == 0
            // is the origin. j grows by adding step on each pass.
            int val = (int)Math.Ceiling(minX / step);
            double j = val * step;
            while (j <= maxX)
            {
                Point2D t = _viewPort2D.ToScreenPoint(j, 0);
                // Reaching zero on the x axis means the x labels include 0, since 0 % 10 == 0. The
                // y loop then skips its own 0.
                if (val == 0)
                    drawCentersInQuadrantOne = true;

                if (val % 10 == 0)
                {
                    TextBlock text = new TextBlock();
                    text.Text = j.ToString("0.########", CultureInfo.InvariantCulture);
                    text.FontSize = 10;
                    text.Foreground = _stroke;
                    // Near the bottom edge, the label is bottom-aligned in a 15-pixel box placed
                    // above the axis instead of below it.
                    if (!drawCentersInQuadrantThree)
                    {
                        text.Margin = new Thickness(t.X + 3, zero_zero.Y, 0, 0);
                    }
                    else
                    {
                        text.VerticalAlignment = VerticalAlignment.Bottom;
                        text.Margin = new Thickness(t.X + 3, zero_zero.Y - 15, 0, 0);
                        text.Height = 15;
                    }
                    text.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    // Each label is measured first, and any label whose right end would pass the
                    // viewport width is left out.
                    if (t.X + text.DesiredSize.Width < _viewPort2D.Width)
                        layer.Children.Add(text);
                }
                val++;
                j += step;
            }

            val = (int)Math.Ceiling(minY / step);
            double y = val * step;
            while (y <= maxY)
            {
                Point2D t = _viewPort2D.ToScreenPoint(0, y);

                if (val % 10 == 0 && (val != 0 || !drawCentersInQuadrantOne))
                {
                    TextBlock text = new TextBlock();
                    text.Text = y.ToString("0.########", CultureInfo.InvariantCulture);
                    text.Height = 10;
                    text.FontSize = 10;
                    text.Foreground = _stroke;
                    // Near the right edge, the y labels are right-aligned in a box that ends 3
                    // pixels left of the axis.
                    if (!drawCentersInQuadrantTwo)
                    {
                        text.Margin = new Thickness(zero_zero.X + 3, t.Y, 0, 0);
                    }
                    else
                    {
                        text.HorizontalAlignment = HorizontalAlignment.Right;
                        text.Width = zero_zero.X - 3;
                        text.Margin = new Thickness(0, t.Y, 0, 0);
                        text.TextAlignment = TextAlignment.Right;
                    }

                    text.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    if (t.Y + text.DesiredSize.Height < _viewPort2D.Height)
                        layer.Children.Add(text);
                }
                val++;
                y += step;
            }
        }

        public LabelsLayer(ViewPort2D viewPort2D)
        {
            _viewPort2D = viewPort2D;
            // Assigning through the property builds the brush before Update runs.
            ColorPrimary = Color.FromArgb(255, 102, 102, 102);

            Update();
        }
    }
}
