/*
 * Matches decimal numbers such as 12, 1., .5 or 2e+3, where the exponent needs a sign.
 */
using System.Text.RegularExpressions;

namespace MathCurve.Core.Expressions.Parser
{
  public class NumberMatch : LexemMatch
  {
    private static string _numberRegExp = @"\d*(?:\d\.|\.\d|\d)\d*(?:e[+\-]\d+)?";

    public NumberMatch()
    {
      _regex = new Regex(_numberRegExp);
    }
  }
}
