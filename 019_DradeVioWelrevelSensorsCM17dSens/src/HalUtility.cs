namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Characters of the instrument's text fields.
    /// </summary>
    internal static class HalUtility
    {
        /// <summary>The asterisk that the instrument accepts in a step comment.</summary>
        internal const string SR20A_CHAR_ESTERISKMARK = "*";

        /// <summary>The blank it is checked as.</summary>
        internal const string SR20A_CHAR_BLANK = " ";
    }
}
