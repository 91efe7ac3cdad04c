/*
 * A constant leaf of the expression tree. Apply and Compute ignore their input and return the
 * stored value, Derivative always yields zero, and Simplify returns a copy.
 */
using System.Collections.Generic;
using System.Globalization;

namespace MathCurve.Core.Expressions.Funjects
{
    public class FNumber : Funject
    {

        protected double _value;

        public double Value 
        {
            get { return _value; }
        }

        public FNumber(double value)
        {
            Type = "Number";
            _value = value;
        }

        public override IFunject Clone()
        {
            return new FNumber(Value);
        }

        public override double Apply(List<double> args)
        {
            return Value;
        }

        public override double Compute(Dictionary<string, double> vars)
        {
            return Value;
        }

        public override IFunject Simplify()
        {
            return Clone();
        }

        public override IFunject Derivative(string variable)
        {
            return new FNumber(0);
        }

        public override string ToString(bool natural)
        {
            // The natural form wraps negatives in parentheses, so subtracting -3 prints as "2 -
            // (-3)". The invariant culture keeps "." as the decimal separator. The other form
            // prints as "Number(3)".
            if (natural) return _value < 0 ? "(" + Value.ToString(CultureInfo.InvariantCulture) + ")" : Value.ToString(CultureInfo.InvariantCulture);
            else return Type + "(" + Value.ToString(CultureInfo.InvariantCulture) + ")";
        }

    }
}
