/*
 * Lexeme matcher for words: a Latin letter or underscore followed by word characters. It matches
 * "sin" or "x_1" but not a word starting with a digit.
 */
using System.Text.RegularExpressions;

namespace MathCurve.Core.Expressions.Parser
{
    public class WordMatch : LexemMatch
    {
        private static string _wordRegExp = @"[a-zA-Z_]\w*";

        public WordMatch()
        {
            _regex = new Regex(_wordRegExp);
        }

    }
}
