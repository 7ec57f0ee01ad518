/*
 * Password rule fragments written as zero-width lookaheads. Because each one consumes no
 * characters, several can be joined into one pattern that requires every chosen rule at once.
 */
namespace GartaTra.UI.RegexConstants
{
    public static class PasswordRegexConstants
    {
        /// <summary>
        /// The ^ and $ inside the lookahead anchor it to the whole input wherever it is placed in a
        /// joined pattern. For example, a 7-character password fails it.
        /// </summary>
        public const string REGEX_MIN_CHARS = "(?=^.{8,}$)";

        public const string REGEX_HAS_NUMBERS = @"(?=.*\d)";

        public const string REGEX_HAS_UPPER_LOWER_CHARS = "(?=.*[A-Z])(?=.*[a-z])";

        public const string REGEX_HAS_UPPER_CHARS = "(?=.*[A-Z])";

        public const string REGEX_HAS_SPECIAL_CHARS = "(?=.*[\\^\\$\\*\\.\\[\\]\\{\\}\\(\\)\\?\"!@#%&/\\\\,;><':;|_~`=+\\-])";
    }
}
