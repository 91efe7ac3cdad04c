/*
 * Integer codes for lexeme kinds. All but OPERATOR are distinct bits, and OPERATOR is zero, so it
 * marks the absence of every other bit.
 */
namespace MathCurve.Core.Expressions.Parser
{
    public class LexemType
    {
        public const int OPERATOR = 0;
        public const int NUMBER = 0x01;
        public const int VARIABLE = 0x02;
        public const int FUNCTION = 0x04;
        public const int CONSTANT = 0x08;
        public const int UNDEFINED = 0x10;
    }
}
