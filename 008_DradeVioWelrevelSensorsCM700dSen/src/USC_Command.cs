using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [USC]User Calibration－Set Command
	/// ユーザーキャリブレーションを実施します。
    /// </summary>
    class USC_Command
         : SerialCommandBase
    {
        /// <summary>
        /// Sends "USC" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public USC_Command() : base("USC")
        {
            // No send parameters are added, so only the command name goes out, and the response
            // code is the only item read back.
            RecvParams.Add(Recv_ResponseCode);
        }

        /// <summary>
        /// [USC]ID値の取得
        /// </summary>
        public string Id => nameof(USC_Command);

        /// <summary>
        /// [USC]情報値の取得
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 受信 The response code.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; } =
            new ResponseCommandParameter();
    }
}
