/*
 * Lexeme matcher for runs of one or more whitespace characters, built by giving the base class's
 * _regex a pattern.
 */
using System.Text.RegularExpressions;

namespace MathCurve.Core.Expressions.Parser
{
    public class WhiteSpaceMatch : LexemMatch
    {
        private static string _whiteSpaceRegExp = @"\s+";

        public WhiteSpaceMatch()
        {
            _regex = new Regex(_whiteSpaceRegExp);
        }

    }
}
