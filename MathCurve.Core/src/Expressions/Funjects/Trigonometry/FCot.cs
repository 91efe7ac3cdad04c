/*
 * Cotangent computed as 1 / tan. At zero, tan is 0, so the result is infinity. Derivative builds
 * −D(a) divided by FSqr(sin(a)), with a cloned argument.
 */
using System;
using System.Collections.Generic;
using MathCurve.Core.Expressions.Funjects.General;

namespace MathCurve.Core.Expressions.Funjects.Trigonometry
{
    public class FCot : Funject
    {
        public FCot(IFunject a)
        {
            Args.Add(a);
            Type = "cot";
        }

        public override IFunject Clone()
        {
            return new FCot(Args[0].Clone());
        }

        public override double Apply(List<double> args)
        {
            if (args.Count == 1) return 1 / Math.Tan(args[0]);
            else return double.NaN;
        }

        public override IFunject Derivative(string variable)
        {
            return new FDiv(
                new FNeg(
                    Args[0].D(variable)),
                new FSqr(
                    new FSin(
                        Args[0].Clone())));

        }
    }
}
