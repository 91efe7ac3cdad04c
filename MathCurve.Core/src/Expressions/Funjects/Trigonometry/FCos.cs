/*
 * Cosine of its single argument in radians with Math.Cos. Derivative builds −sin(a) times D(a),
 * using FSin from the same namespace.
 */
using System;
using System.Collections.Generic;
using MathCurve.Core.Expressions.Funjects.General;

namespace MathCurve.Core.Expressions.Funjects.Trigonometry
{
    public class FCos : Funject
    {
        public FCos(IFunject a)
        {
            Args.Add(a);
            Type = "cos";
        }

        public override IFunject Clone()
        {
            return new FCos(Args[0].Clone());
        }

        public override double Apply(List<double> args)
        {
            if (args.Count == 1) return Math.Cos(args[0]);
            else return double.NaN;
        }

        public override IFunject Derivative(string variable)
        {
            return new FMul(
                 new FNeg(
                    new FSin(
                        Args[0].Clone())),
                Args[0].D(variable));
        }
    }
}
