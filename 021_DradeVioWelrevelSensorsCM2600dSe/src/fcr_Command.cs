namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

    /// <summary>
    /// キセノンフラッシュ管の発光回数を受信するコマンド。
    /// </summary>
    internal class fcr_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal fcr_Command()
            : base("fcr")
        {
            RecvParams.Add(responseCode = new StringCommandParameter(4));
            RecvParams.Add(flashCountXe1 = IntCommandParameter.Create());
            RecvParams.Add(flashCountXe2 = IntCommandParameter.Create());
            RecvParams.Add(flashCountXe3 = IntCommandParameter.Create());
        }

        /// <summary>
        /// Gets コマンドのIDを取得する。
        /// </summary>
        public string Id
        {
            // The ID is lower case like jig; it is kept exactly as written.
            get { return "fcr"; }
        }

        /// <summary>
        /// Gets コマンドの詳細仕様を取得する。
        /// </summary>
        public string Info
        {
            get { return string.Empty; }
        }

        // 受信データ
        private readonly StringCommandParameter responseCode;

        /// <summary>
        /// The three counts are separate integer parameters, one for each tube, and are only
        /// received, never sent.
        /// </summary>
        private readonly IntCommandParameter flashCountXe1;

        private readonly IntCommandParameter flashCountXe2;

        private readonly IntCommandParameter flashCountXe3;

        /// <summary>
        /// Gets レスポンスコードを取得する。
        /// </summary>
        internal StringCommandParameter Recv_ResponseCode
        {
            get { return this.responseCode; }
        }

        /// <summary>
        /// Gets キセノンフラッシュ管1の発光回数を取得する。
        /// </summary>
        public IntCommandParameter Recv_FlashCountXe1
        {
            // The getter is public while the response code getter is internal, so the counts can
            // be reached from more places than the response.
            get { return this.flashCountXe1; }
        }

        /// <summary>
        /// Gets キセノンフラッシュ管2の発光回数を取得する。
        /// </summary>
        public IntCommandParameter Recv_FlashCountXe2
        {
            get { return this.flashCountXe2; }
        }

        /// <summary>
        /// Gets キセノンフラッシュ管3の発光回数を取得する。
        /// </summary>
        public IntCommandParameter Recv_FlashCountXe3
        {
            get { return this.flashCountXe3; }
        }
    }
}
