/*
 * Holds notch settings for a chart in one of two modes: a fixed count per axis or a fixed size per
 * axis. The private constructor forces creation through the two factory methods. Each factory
 * fills only the pair of fields for its mode, and the other pair stays zero, so readers should
 * check NotchesType before using the counts or sizes.
 */
namespace MathCurve.Core.Charts
{
    public class Notches
    {
        private int _xNotchesCount;
        private int _yNotchesCount;

        private double _xNotchesSize;
        private double _yNotchesSize;

        /// <summary>
        /// Set once at creation and read-only afterwards, so an instance never changes mode.
        /// </summary>
        private readonly NotchesType _notchesType;

        private Notches(NotchesType notchesType)
        {
            _notchesType = notchesType;
        }

        public int XNotchesCount
        {
            get { return _xNotchesCount; }
        }

        public int YNotchesCount
        {
            get { return _yNotchesCount; }
        }

        public double XNotchesSize
        {
            get { return _xNotchesSize; }
        }

        public double YNotchesSize
        {
            get { return _yNotchesSize; }
        }

        public NotchesType NotchesType
        {
            get { return _notchesType; }
        }

        public static Notches FixedCountNotches(int xNotchesCount, int yNotchesCount)
        {
            var result = new Notches(NotchesType.FixedCount);
            result._xNotchesCount = xNotchesCount;
            result._yNotchesCount = yNotchesCount;
            return result;
        }

        /// <summary>
        /// The sizes arrive as int and are widened to double when stored.
        /// </summary>
        public static Notches FixedSizeNotches(int xNotchesSize, int yNotchesSize)
        {
            var result = new Notches(NotchesType.FixedSize);
            result._xNotchesSize = xNotchesSize;
            result._yNotchesSize = yNotchesSize;
            return result;
        }
    }
}
