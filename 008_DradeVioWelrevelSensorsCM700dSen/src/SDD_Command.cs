using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Deletes the single stored sample selected by Send_SampleNo.
	/// </summary>
	internal class SDD_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "SDD" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public SDD_Command() : base("SDD")
		{
			RecvParams.Add(Recv_ResponseCode);
			SendParams.Add(Send_SampleNo);
		}

		/// <summary>
		/// The reply is matched against "SDDO", the command name followed by "O".
		/// </summary>
		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4);

		private readonly IntCommandParameter sampleNo = IntCommandParameter.CreateFixedLength(5);

		public string Id => StringDecryptor.Decrypt(5174);

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public IntCommandParameter Send_SampleNo => sampleNo;
	}
}
