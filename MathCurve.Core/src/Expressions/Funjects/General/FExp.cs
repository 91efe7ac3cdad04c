/*
 * Raises e to its single argument with Math.Exp. Derivative multiplies a clone of this node by D
 * of the argument.
 */
using System;
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.General
{
    public class FExp : Funject
    {
        public FExp(IFunject a)
        {
            Args.Add(a);
            Type = "exp";
        }

        public override IFunject Clone()
        {
            return new FExp(Args[0].Clone());
        }

        public override double Apply(List<double> args)
        {
            if (args.Count == 1) return Math.Exp(args[0]);
            else return double.NaN;
        }

        public override IFunject Derivative(string variable)
        {
            return new FMul(Clone(), Args[0].D(variable));
        }

        public override string ToString(bool natural)
        {
            if (natural)
            {
                // The whole term is parenthesized, and a compound exponent is parenthesized again,
                // as in "(e^(...))".
                return "(e^" + (Args[0] is FSub || Args[0] is FSum || Args[0] is FMul || Args[0] is FDiv ? "(" + Args[0].ToString(true) + ")" : Args[0].ToString(true)) + ")";
            }
            else return base.ToString(false);
        }
    }
}
