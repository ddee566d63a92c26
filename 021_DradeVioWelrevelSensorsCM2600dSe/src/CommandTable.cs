namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// The command names the instrument takes, each sent as the head of its packet.
    /// </summary>
    internal static class CommandTable
    {
        internal const string Tlr = "TLR";
        internal const string Tnr = "TNR";
        internal const string Ucr = "UCR";
        internal const string Ucs = "UCS";
        internal const string Ukr = "UKR";
        internal const string Uks = "UKS";
        internal const string Usc = "USC";
        internal const string Usr = "USR";
        internal const string Uss = "USS";
        internal const string Uzc = "UZC";
    }
}
