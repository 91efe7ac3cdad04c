/*
 * A lexem pairs an int type code with its text. The Type_ constants alias LexemType values under
 * the names the class uses, so Type_FUNCTOR equals LexemType.FUNCTION.
 */
namespace MathCurve.Core.Expressions.Parser
{
    public class Lexem
    {
        public const int Type_OPERATOR = LexemType.OPERATOR;
        public const int Type_NUMBER = LexemType.NUMBER;
        public const int Type_VARIABLE = LexemType.VARIABLE;
        public const int Type_FUNCTOR = LexemType.FUNCTION;
        public const int Type_CONSTANT = LexemType.CONSTANT;

        /// <summary>
        /// Set only by the constructor, so a lexem does not change after it is created.
        /// </summary>
        public int Type { get; private set; }
        public string Value { get; private set; }

        public Lexem(int type, string value)
        {
            Type = type;
            Value = value;
        }
    }
}
