/*
 * Sine of its single argument in radians with Math.Sin. Derivative builds cos(a) times D(a) with a
 * cloned argument, the counterpart of FCos.
 */
using System;
using System.Collections.Generic;
using MathCurve.Core.Expressions.Funjects.General;

namespace MathCurve.Core.Expressions.Funjects.Trigonometry
{
    public class FSin : Funject
    {
        public FSin(IFunject a)
        {
            Args.Add(a);
            Type = "sin";
        }

        public override IFunject Clone()
        {
            return new FSin(Args[0].Clone());
        }

        public override double Apply(List<double> args)
        {
            if (args.Count == 1) return Math.Sin(args[0]);
            else return double.NaN;
        }

        public override IFunject Derivative(string variable)
        {
            return new FMul(
                new FCos(Args[0].Clone()),
                Args[0].D(variable));
        }
    }
}
