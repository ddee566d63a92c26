namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

    /// <summary>
    /// パスワードを送信するコマンド。
    /// </summary>
    internal class jig_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal jig_Command()
            : base("jig")
        {
            SendParams.Add(password = new StringCommandParameter(8));
            RecvParams.Add(responseCode = new StringCommandParameter(4));
        }

        /// <summary>
        /// Gets コマンドのIDを取得する。
        /// </summary>
        public string Id
        {
            // The ID is lower case, unlike the upper-case IDs of the other commands, and it is
            // passed as given.
            get { return "jig"; }
        }

        /// <summary>
        /// Gets コマンドの詳細仕様を取得する。
        /// </summary>
        public string Info
        {
            get { return string.Empty; }
        }

        // 送信データ
        private readonly StringCommandParameter password;

        // 受信データ
        private readonly StringCommandParameter responseCode;

        /// <summary>
        /// Gets パスワードを取得または設定する。
        /// </summary>
        internal StringCommandParameter Send_Password
        {
            get { return this.password; }
        }

        /// <summary>
        /// Gets レスポンスコードを取得する。
        /// </summary>
        internal StringCommandParameter Recv_ResponseCode
        {
            get { return this.responseCode; }
        }
    }
}
