namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Separators of the log texts written by the old measurement file import.
    /// </summary>
    public static class NxSystemDef
    {
        public const string LOG_PREFIX_COLON_SPACE = ": ";

        public const string LOG_PREFIX_THREE_SPACE = "   ";

        public const string LOG_POSTFIX_COMMA_SPACE = ", ";

        public const string LOG_STACKTRACE = "StackTrace: ";

        public const string LOG_POSTFIX_BRACKET = ")";
    }
}
