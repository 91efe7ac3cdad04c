/*
 * Maps world coordinates to screen pixels for an area of given width and height and keeps the
 * visible world bounds. Center is the screen position of the world origin and Scale is pixels per
 * world unit on each axis. Every change of size, center or scale recomputes the cached bounds
 * through UpdateX and UpdateY. Screen Y grows downward, so world Y is negated. Setting Width or
 * Height moves the origin to the middle of that axis and drops any earlier pan.
 */
using System.Windows;
using MathCurve.Core.Common;

namespace MathCurve.Core.Charts
{
    public class ViewPort2D
    {
        private double _width;
        private double _height;

        private Point2D _center;
        private Point2D _scale;
        
        private double _minx;
        private double _maxx;
        private double _miny;
        private double _maxy;

        /// <summary>
        /// Example: width 800, center X 400 and scale 50 give maxx = (800 - 400) / 50 = 8 and minx
        /// = -8.
        /// </summary>
        private void UpdateX()
        {
            _maxx =  (_width - _center.X)/Scale.X;
            _minx = -_center.X/Scale.X;
        }

        /// <summary>
        /// Pixel row 0 maps to maxy. Example: height 600, center Y 300 and scale 50 give maxy 6 and
        /// miny (-600 + 300) / 50 = -6.
        /// </summary>
        private void UpdateY()
        {
            _maxy = _center.Y/Scale.Y;
            _miny = (-_height + _center.Y)/Scale.Y;
        }

        public double Width
        {
            get { return _width; }
            set
            {
                _width = value;
                _center.X = value/2;
                UpdateX();
            }
        }

        public double Height
        {
            get { return _height; }
            set
            {
                _height = value;
                _center.Y = value/2;
                UpdateY();
            }
        }

        public Point2D Center
        {
            get { return _center; }
            set
            {
                _center = value;
                UpdateX();
                UpdateY();
            }
        }

        public Point2D Scale
        {
            get { return _scale; }
            set
            {
                // Rejects non-positive scale before any state changes, which also keeps UpdateX
                // and UpdateY from dividing by zero.
                if(value.X <=0 || value.Y <=0)
                    throw new NegativeOrZeroScaleException(value);
                _scale = value;
                UpdateX();
                UpdateY();
            }
        }

        public double MinX
        {
            get { return _minx; }
        }
        public double MaxX
        {
            get { return _maxx; }
        }
        public double MinY
        {
            get { return _miny; }
        }
        public double MaxY
        {
            get { return _maxy; }
        }

        public Region2D Region
        {
            get
            {
                return new Region2D (_minx, _miny, _maxx, _maxy);
            }
        }

        public void Zoom(double factor)
        {
            Scale *= factor;
        }

        /// <summary>
        /// Zooms about the given screen point, which keeps the world point under it fixed. Example:
        /// Center (400, 300), point (500, 300), factor 2 give a new Center of 500 + (400 - 500) * 2
        /// = 300 on X.
        /// </summary>
        public void Zoom(double factor, Point2D center)
        {
            Scale *= factor;
            Center = center + (Center - center) * factor;
        }

        public void Move(Point2D delta)
        {
            Center += delta;
        }

        public void Move(double dx, double dy)
        {
            Center += new Point2D(dx,dy);
        }

        public Point2D ToScreenPoint(Point2D p)
        {
            return new Point2D(p.X * _scale.X + _center.X + 0.5, -p.Y * _scale.Y + _center.Y + 0.5);
        }

        public Point2D ToScreenPoint(double x, double y)
        {
            return new Point2D(x * _scale.X + _center.X + 0.5, -y * _scale.Y + _center.Y + 0.5);
        }

        /// <summary>
        /// _center must exist before the Width and Height setters assign its X and Y, and _scale
        /// before UpdateX and UpdateY divide by it.
        /// </summary>
        public ViewPort2D(double width, double height)
        {
            _center = new Point2D(width/2, height/2);
            _scale = new Point2D(1, 1);
            Width = width;
            Height = height;
        }
    }
}
