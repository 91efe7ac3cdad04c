/*
 * Matches one operator character (+ - * / ^), a bracket or a comma.
 */
using System.Text.RegularExpressions;

namespace MathCurve.Core.Expressions.Parser
{
  public class OperatorMatch : LexemMatch
  {
    private static string _operatorRegExp = @"(\+|\*|-|\^|\/|\(|\)|,)";

    public OperatorMatch()
    {
      _regex = new Regex(_operatorRegExp);
    }
  }
}
