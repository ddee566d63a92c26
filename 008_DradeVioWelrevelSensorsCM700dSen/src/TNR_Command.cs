using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Reads the current target sample number. Here the number is received, not sent.
	/// </summary>
	internal class TNR_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "TNR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public TNR_Command() : base("TNR")
		{
			RecvParams.Add(Recv_ResponseCode);
			RecvParams.Add(Recv_SampleNo);
		}

		/// <summary>
		/// The reply is matched against "TNRO", the command name followed by "O".
		/// </summary>
		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4);

		private readonly IntCommandParameter sampleNo = IntCommandParameter.CreateFixedLength(5);

		public string Id => StringDecryptor.Decrypt(5272);

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public IntCommandParameter Recv_SampleNo => sampleNo;
	}
}
