using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Sets the target sample number. Here the number is sent, and only the response code comes
	/// back.
	/// </summary>
	internal class TNS_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "TNS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public TNS_Command() : base("TNS")
		{
			RecvParams.Add(Recv_ResponseCode);
			SendParams.Add(Send_SampleNo);
		}

		/// <summary>
		/// The reply is matched against "TNSO", the command name followed by "O".
		/// </summary>
		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4);

		private readonly IntCommandParameter sampleNo = IntCommandParameter.CreateFixedLength(5);

		public string Id => StringDecryptor.Decrypt(5318);

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public IntCommandParameter Send_SampleNo => sampleNo;
	}
}
