/*
 * Exception that keeps the offending scale point and appends its text to the default base message.
 */
using System;
using MathCurve.Core.Common;

namespace MathCurve.Core.Charts
{
    class NegativeOrZeroScaleException : Exception    
    {
        private readonly Point2D _scale;

        public override string Message { get { return base.Message + _scale; } }

        public NegativeOrZeroScaleException(Point2D scale)
        {
            _scale = scale;
        }
    }
}
