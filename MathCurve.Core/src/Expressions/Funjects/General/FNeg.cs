/*
 * Unary minus of its single argument, and Derivative negates D of the argument.
 */
using System;
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.General
{
    public class FNeg : Funject
    {
        public FNeg(IFunject a)
        {
            Args.Add(a);
            Type = "neg";
        }

        public override IFunject Clone()
        {
            return new FNeg(Args[0].Clone());
        }

        public override double Apply(List<double> args)
        {
            if (args.Count == 1) return -args[0];
            else return double.NaN;
        }

        public override IFunject Derivative(string variable)
        {
            return new FNeg(Args[0].D(variable));
        }

        public override string ToString(bool natural)
        {
            if (natural)
            {
                // Always parenthesized, so a negated operand cannot merge with an operator before
                // it, as in "a - (-x)".
                return "(-" + Args[0].ToString(true) + ")";
            }
            else return base.ToString(false);
        }
    }
}
