namespace DradeVio.Welrevel.Libs.Infrastructure.Request
{
    /// <summary>
    /// Processing in anticipation of standoff.
    /// 1) System message screen with error code and detail error code (sensor message).
    /// 2) User choice: Collective input at the end, immediate notification after input.
    ///
    /// Use scenarios:
    /// - When there is a complicated problem I don't need to know.
    /// - When you know there are some problems with the operation and you are not sure if they are errors.
    /// - Display a guide for the next step in the process, as something needs to be resolved at this stage.
    /// - When you know that the operation will be processed, but you cannot stop it (e.g., communication with the opponent).
    /// </summary>
    public class SensorMessageWindowRequest : MessageWindowRequest
    {
        /// <summary>
        /// Private, so instances come only from the Question, Warning and Error factories below;
        /// there is no Confirmation variant. appMessage becomes the base Message, and ErrorCode and
        /// SensorMessage are carried alongside it.
        /// </summary>
        private SensorMessageWindowRequest(string appMessage, SystemIconEnum icon, string errorCode
                                           , string sensorMessage, string title
                                           , WelrevelStandardButton buttons
                                           , WelrevelStandardButton defaultButton
                                           , MessageLevel messageLevel)
            : base(appMessage, icon, title, buttons, defaultButton, messageLevel)
        {
            ErrorCode = errorCode;
            SensorMessage = sensorMessage;
        }

        /// <summary>
        /// エラーコード.
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// センサーメッセージ.
        /// </summary>
        public string SensorMessage { get; set; }

        /// <summary>
        /// This has the same defaults as MessageWindowRequest.Question, plus the error code and
        /// sensor message. The parameter lists differ, so it overloads the base factory and does
        /// not hide it.
        /// </summary>
        public static SensorMessageWindowRequest Question(string message, string errorCode
                                                        , string sensorMessage
                                                        , string title = "IDS_COMMON_CONFIRMATION"
                                                        , WelrevelStandardButton buttons = WelrevelStandardButton.OK
                                                        , WelrevelStandardButton defaultButton = WelrevelStandardButton.OK
                                                        , MessageLevel messageLevel = MessageLevel.Medium)
        {
            return new SensorMessageWindowRequest(message, SystemIconEnum.Question, errorCode, sensorMessage, title, buttons, defaultButton, messageLevel);
        }

        /// <summary>
        /// This has the same defaults as the base Warning: OK button and MessageLevel.High.
        /// </summary>
        public static SensorMessageWindowRequest Warning(string message, string errorCode
                                                       , string sensorMessage
                                                       , string title = "IDS_COMMON_WARNING"
                                                       , WelrevelStandardButton buttons = WelrevelStandardButton.OK
                                                       , WelrevelStandardButton defaultButton = WelrevelStandardButton.OK
                                                       , MessageLevel messageLevel = MessageLevel.High)
        {
            return new SensorMessageWindowRequest(message, SystemIconEnum.Warning, errorCode, sensorMessage, title, buttons, defaultButton, messageLevel);
        }

        /// <summary>
        /// This has the same defaults as the base Error: OK button and MessageLevel.High.
        /// </summary>
        public static SensorMessageWindowRequest Error(string message, string errorCode
                                                     , string sensorMessage
                                                     , string title = "IDS_COMMON_ERROR"
                                                     , WelrevelStandardButton buttons = WelrevelStandardButton.OK
                                                     , WelrevelStandardButton defaultButton = WelrevelStandardButton.OK
                                                     , MessageLevel messageLevel = MessageLevel.High)
        {
            return new SensorMessageWindowRequest(message, SystemIconEnum.Error, errorCode, sensorMessage, title, buttons, defaultButton, messageLevel);
        }
    }
}
