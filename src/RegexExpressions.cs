/*
 * Holds reusable regular-expression pattern strings; none is anchored, so each can match anywhere
 * inside a longer input.
 */
namespace Jalmevio.SWEdit.Utils
{
    public static class RegexExpressions
    {
        /// <summary>
        /// Integer accepts an optional sign and only ASCII digits, while the \d-based patterns
        /// below also match other Unicode digits.
        /// </summary>
        public const string Integer = @"[-+]?[0-9]+";
        public const string DecimalNumber = @"\d+";
        public const string DecimalDigit = @"\d";
        public const string NonDigit = @"\D";
        public const string NonWhiteSpace = @"\S";
        public const string NonWhiteSpaceExpression = @"\S+";
        public const string WhiteSpace = @"\s";
        public const string WordChar = @"\w";
        public const string NonWordChar = @"\W";
        public const string Word = @"\w+";
    }
}
