/*
 * Tangent node; Apply passes the value in radians to Math.Tan.
 */
using System;
using System.Collections.Generic;

namespace MathCurve.Core.Expressions.Funjects.Trigonometry
{
  public class FTan : Funject
  {
    public FTan(IFunject a)
    {
      Args.Add(a);
      Type = "tan";
    }

    public override IFunject Clone()
    {
      return new FTan(Args[0].Clone());
    }

    public override double Apply(List<double> args)
    {
      if (args.Count == 1)
        return Math.Tan(args[0]);
      return Double.NaN;
    }

    public override IFunject Derivative(String variable)
    {
      // Chain rule: (tan a)' = a' / cos²(a), built as a division by a squared cosine node.
      return new General.FDiv(Args[0].D(variable), new General.FSqr(new FCos(Args[0].Clone())));
    }
  }
}
