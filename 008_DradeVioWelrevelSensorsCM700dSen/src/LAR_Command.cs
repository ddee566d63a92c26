using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command that reads the UI language. The code table must match LAS_Command exactly, or a
    /// value read and then written back would change the language.
    /// </summary>
    internal class LAR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "LAR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public LAR_Command() : base("LAR")
        {
            RecvParams.Add(Recv_ResponseCode);
            RecvParams.Add(Recv_Language);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// There are ten languages, numbered "0" (English) to "9" (Chinese). Every code is a single
        /// digit, so an eleventh language would need a two-character code.
        /// </summary>
        private readonly EnumCommandParameter<LAR_LanguageEnum> _language = new EnumCommandParameter<LAR_LanguageEnum>("pm", new EnumCommandParameterArgument[10]
        {
            new EnumCommandParameterArgument(LAR_LanguageEnum.English.ToString(), "0", LAR_LanguageEnum.English),
            new EnumCommandParameterArgument(LAR_LanguageEnum.French.ToString(), "1", LAR_LanguageEnum.French),
            new EnumCommandParameterArgument(LAR_LanguageEnum.German.ToString(), "2", LAR_LanguageEnum.German),
            new EnumCommandParameterArgument(LAR_LanguageEnum.Italian.ToString(), "3", LAR_LanguageEnum.Italian),
            new EnumCommandParameterArgument(LAR_LanguageEnum.Spanish.ToString(), "4", LAR_LanguageEnum.Spanish),
            new EnumCommandParameterArgument(LAR_LanguageEnum.Dutch.ToString(), "5", LAR_LanguageEnum.Dutch),
            new EnumCommandParameterArgument(LAR_LanguageEnum.Danish.ToString(), "6", LAR_LanguageEnum.Danish),
            new EnumCommandParameterArgument(LAR_LanguageEnum.Swedish.ToString(), "7", LAR_LanguageEnum.Swedish),
            new EnumCommandParameterArgument(LAR_LanguageEnum.Brazilian.ToString(), "8", LAR_LanguageEnum.Brazilian),
            new EnumCommandParameterArgument(LAR_LanguageEnum.Chinese.ToString(), "9", LAR_LanguageEnum.Chinese),
        }, "No", false, false, false);

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6910);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public EnumCommandParameter<LAR_LanguageEnum> Recv_Language => _language;
    }
}
