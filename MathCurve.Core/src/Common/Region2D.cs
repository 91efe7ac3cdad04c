/*
 * An axis-aligned rectangle in world coordinates with a containment test and a segment clipper.
 * Crop clips a segment by changing the two Point2D objects in place. It works on X first, then on
 * Y, ordering the endpoints with Swap before each pass. At the end it swaps them back if needed,
 * so the caller sees the original order. Equality and hashing use all four bounds exactly.
 */
namespace MathCurve.Core.Common
{
    public class Region2D
    {
        private double _minx;
        private double _miny;
        private double _maxx;
        private double _maxy;

        public double Minx
        {
            get { return _minx; }
            set { _minx = value; }
        }

        public double Miny
        {
            get { return _miny; }
            set { _miny = value; }
        }

        public double Maxx
        {
            get { return _maxx; }
            set { _maxx = value; }
        }

        public double Maxy
        {
            get { return _maxy; }
            set { _maxy = value; }
        }

        public Region2D(double minx, double miny, double maxx, double maxy)
        {
            _minx = minx;
            _miny = miny;
            _maxx = maxx;
            _maxy = maxy;
        }

        public bool Contains(Point2D p)
        {
            return p.X >= _minx && p.X <= _maxx && p.Y >= _miny && p.Y <= _maxy; 
        }

        /// <summary>
        /// Returns false when the segment lies wholly outside. Otherwise it returns true, with any
        /// endpoint moved onto the edge and its IsNode cleared. Example: region 0..10, segment (-5,
        /// 0) to (5, 10): k = 1, p1 becomes (0, 5), and the Y pass leaves both points unchanged.
        /// </summary>
        public bool Crop(Point2D p1, Point2D p2)
        {
            double k;
            bool hasChanged = false;

            // For a vertical segment inside the X range, k becomes infinite at the next division.
            // Then 1 / k is zero in the Y pass, so X stays unchanged while Y is clipped.
            if (p1.X == p2.X)
            {
                if (p1.X < Minx || p1.X > Maxx)
                {
                    return false;
                }
            }
            else if (p1.X > p2.X)
            {
                // Orders the endpoints so p1 has the smaller X; hasChanged records that the order
                // was reversed.
                p1.Swap(p2);
                hasChanged = true;
            }
            if (p1.X > Maxx || p2.X < Minx)
            {
                return false;
            }
            
            k = (p2.Y - p1.Y) / (p2.X - p1.X);
            if (p1.X < Minx)
            {
                p1.Y = p1.Y + k * (Minx - p1.X);
                p1.X = Minx;
                p1.IsNode = false;
            }
            if (p2.X > Maxx)
            {
                p2.Y = p2.Y + k * (Maxx - p2.X);
                p2.X = Maxx;
                p2.IsNode = false;
            }

            if (p1.Y == p2.Y)
            {
                if (p1.Y < Miny || p1.Y > Maxy)
                {
                    return false;
                }
            }
            else if (p1.Y > p2.Y)
            {
                p1.Swap(p2);
                // Toggled rather than set, because a second swap cancels the first.
                hasChanged = !hasChanged;
            }
            if (p1.Y > Maxy || p2.Y < Miny)
            {
                return false;
            }

            // Reuses the slope as dx/dy for moving X along the line in the Y pass.
            k = 1 / k;
            if (p1.Y < Miny)
            {
                p1.X = p1.X + k * (Miny - p1.Y);
                p1.Y = Miny;
                p1.IsNode = false;
            }
            if (p2.Y > Maxy)
            {
                p2.X = p2.X + k * (Maxy - p2.Y);
                p2.Y = Maxy;
                p2.IsNode = false;
            }

            // Restores the caller's endpoint order.
            if (hasChanged)
            {
                p1.Swap(p2);
            }
            return true;
        }

        public static bool operator ==(Region2D region1, Region2D region2)
        {
            if (ReferenceEquals(region1, null) || ReferenceEquals(region2, null))
                return ReferenceEquals(region1, region2);
            return (region1._maxx == region2._maxx
                    && region1._maxy == region2._maxy
                    && region1._minx == region2._minx
                    && region1._miny == region2._miny);
        }

        public static bool operator !=(Region2D region1, Region2D region2)
        {
            return !(region1 == region2);
        }

        /// <summary>
        /// Truncates a weighted sum of the bounds; equal regions give equal hashes, which agrees
        /// with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (int) (_maxx*97 + _maxy*83 + _minx*53 + _miny);
        }

        public override bool Equals(object obj)
        {
            // The exact type test means an instance of a derived type never equals a Region2D.
            if (obj == null || obj.GetType() != typeof (Region2D))
                return false;
            var r = (Region2D) obj;
            return (_maxx == r._maxx
                    && _maxy == r._maxy
                    && _minx == r._minx
                    && _miny == r._miny);
        }
    }
}
