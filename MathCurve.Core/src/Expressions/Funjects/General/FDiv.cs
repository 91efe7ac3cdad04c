/*
 * A quotient node with two arguments. Apply divides the first by the second in double arithmetic,
 * so division by zero gives infinity or NaN rather than an exception. Other argument counts give
 * NaN.
 */
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.General
{
    public class FDiv : Funject
    {
        public FDiv(IFunject a, IFunject b)
        {
            Args.Add(a);
            Args.Add(b);
            Type = "div";
        }

        public override IFunject Clone()
        {
            return new FDiv(Args[0].Clone(), Args[1].Clone());
        }

        public override double Apply(List<double> args)
        {
            if (args.Count == 2) return args[0] / args[1];
            else return double.NaN;
        }

        /// <summary>
        /// Builds (D(a)·b − a·D(b)) / FSqr(b), the shape of the quotient rule. Every reuse of an
        /// argument is cloned, so the result shares no nodes with this tree.
        /// </summary>
        public override IFunject Derivative(string variable)
        {
            return new FDiv(
                new FSub(
                    new FMul(
                        Args[0].D(variable),
                        Args[1].Clone()),
                    new FMul(
                        Args[0].Clone(),
                        Args[1].D(variable))),
                new FSqr(Args[1].Clone()));
        }
        public override string ToString(bool natural)
        {
            string result = "";
            if (natural)
            {
                result += (Args[0] is FSub || Args[0] is FSum) ? "(" + Args[0].ToString(true) + ")" : Args[0].ToString(true);
                result += "/";
                // A right-hand product or quotient gets parentheses too, which keeps a/(b/c) apart
                // from a/b/c.
                result += (Args[1] is FSub || Args[1] is FSum || Args[1] is FMul || Args[1] is FDiv) ? "(" + Args[1].ToString(true) + ")": Args[1].ToString(true);
            }
            else result = base.ToString(false);
            return result;
        }
    }
}
