/*
 * Binary addition node. It adds two computed values, differentiates term by term and prints as "a
 * + b".
 */
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.General
{
    public class FSum : Funject
    {
        public FSum(IFunject a, IFunject b)
        {
            Args.Add(a);
            Args.Add(b);
            this.Type = "sum";
        }

        public override IFunject Clone()
        {
            return new FSum(Args[0].Clone(), Args[1].Clone());
        }

        /// <summary>
        /// Any argument count other than two gives NaN.
        /// </summary>
        public override double Apply(List<double> args)
        {
            if (args.Count == 2)
                return args[0] + args[1];
            else
                return double.NaN;
        }

        public override IFunject Derivative(string variable)
        {
            return new FSum(Args[0].D(variable), Args[1].D(variable));
        }

        public override string ToString(bool natural)
        {
            // Operands are printed without parentheses; a parent such as FPow adds them around a
            // sum.
            if (natural)
                return Args[0].ToString(true) + " + " + Args[1].ToString(true);
            else
                return base.ToString(false);
        }
    }
}
