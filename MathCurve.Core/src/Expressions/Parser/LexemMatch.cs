/*
 * Tests whether a regex matches exactly at a given position of the input.
 */
using System.Text.RegularExpressions;

namespace MathCurve.Core.Expressions.Parser
{
  public class LexemMatch
  {
    protected Regex _regex;

    public LexemMatch()
    {
    }

    public LexemMatch(Regex regex)
    {
      _regex = regex;
    }

    public string Match(string s)
    {
      return Match(s, 0);
    }

    /// <summary>
    /// Regex searches forward, so a match found later is rejected; for example, "x+1" at index 0
    /// finds "1" at 2 and returns null.
    /// </summary>
    public string Match(string s, int startIndex)
    {
      var m = _regex.Match(s, startIndex);
      if (!m.Success || m.Index != startIndex)
      {
        return null;
      }
      return m.Value;
    }
  }
}
