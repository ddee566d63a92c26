using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Command that writes the UI language using the same code table as LAR_Command.
    /// </summary>
    internal class LAS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "LAS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public LAS_Command() : base("LAS")
        {
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_Language);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        /// <summary>
        /// The wire codes are the single digits "0" to "9". Changing one here without changing it
        /// in LAR_Command breaks round-tripping.
        /// </summary>
        private readonly EnumCommandParameter<LAS_LanguageEnum> _language = new EnumCommandParameter<LAS_LanguageEnum>("pm", new EnumCommandParameterArgument[10]
        {
            new EnumCommandParameterArgument(LAS_LanguageEnum.English.ToString(), "0", LAS_LanguageEnum.English),
            new EnumCommandParameterArgument(LAS_LanguageEnum.French.ToString(), "1", LAS_LanguageEnum.French),
            new EnumCommandParameterArgument(LAS_LanguageEnum.German.ToString(), "2", LAS_LanguageEnum.German),
            new EnumCommandParameterArgument(LAS_LanguageEnum.Italian.ToString(), "3", LAS_LanguageEnum.Italian),
            new EnumCommandParameterArgument(LAS_LanguageEnum.Spanish.ToString(), "4", LAS_LanguageEnum.Spanish),
            new EnumCommandParameterArgument(LAS_LanguageEnum.Dutch.ToString(), "5", LAS_LanguageEnum.Dutch),
            new EnumCommandParameterArgument(LAS_LanguageEnum.Danish.ToString(), "6", LAS_LanguageEnum.Danish),
            new EnumCommandParameterArgument(LAS_LanguageEnum.Swedish.ToString(), "7", LAS_LanguageEnum.Swedish),
            new EnumCommandParameterArgument(LAS_LanguageEnum.Brazilian.ToString(), "8", LAS_LanguageEnum.Brazilian),
            new EnumCommandParameterArgument(LAS_LanguageEnum.Chinese.ToString(), "9", LAS_LanguageEnum.Chinese),
        }, "No", false, false, false);

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6948);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public EnumCommandParameter<LAS_LanguageEnum> Send_Language => _language;
    }
}
