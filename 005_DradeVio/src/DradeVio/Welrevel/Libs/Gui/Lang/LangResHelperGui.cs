namespace DradeVio.Welrevel.Libs.Gui.Lang
{
    /// <summary>
    /// The translation keys of the licensing texts; each id is its own key.
    /// </summary>
    public static class LangResHelperGui
    {
        public static class Text
        {
            public static class Id
            {
                public const string SmpApplicationLicense_Standard = "SmpApplicationLicense_Standard";
                public const string SmpApplicationLicense_Premium = "SmpApplicationLicense_Premium";
                public const string SmpApplicationLicense_None = "SmpApplicationLicense_None";
            }
        }
    }
}
