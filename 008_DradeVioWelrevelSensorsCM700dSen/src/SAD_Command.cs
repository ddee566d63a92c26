using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Deletes all stored samples, so no sample number is sent.
	/// </summary>
	internal class SAD_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "SAD" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public SAD_Command() : base("SAD")
		{
			RecvParams.Add(Recv_ResponseCode);
		}

		/// <summary>
		/// The reply is matched against "SADO".
		/// </summary>
		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4);

		public string Id => StringDecryptor.Decrypt(5220);

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;
	}
}
