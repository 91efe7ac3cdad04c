/*
 * A difference node with two arguments. Apply subtracts the second from the first, and Derivative
 * subtracts D of the second from D of the first.
 */
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.General
{
    public class FSub : Funject
    {
        public FSub(IFunject a, IFunject b)
        {
            Args.Add(a);
            Args.Add(b);
            Type = "sub";
        }

        public override IFunject Clone()
        {
            return new FSub(Args[0].Clone(), Args[1].Clone());
        }

        public override double Apply(List<double> args)
        {
            if (args.Count == 2) return args[0] - args[1];
            else return double.NaN;
        }

        public override IFunject Derivative(string variable)
        {
            return new FSub(
                Args[0].D(variable),
                Args[1].D(variable));
        }

        public override string ToString(bool natural)
        {
            // Only the right operand needs parentheses for a sum or difference, since a − (b − c)
            // differs from a − b − c while the left side reads the same either way.
            if (natural) return Args[0].ToString(true) + " - " + (Args[1] is FSub || Args[1] is FSum ? "(" + Args[1].ToString(true) + ")" : Args[1].ToString(true));
            else return base.ToString(false);
        }
    }
}
