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
		/// The reply is matched against "TNSO", the command name followed by "O".
		/// </summary>
		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4, "TNSO");

		private readonly IntCommandParameter sampleNo = new IntCommandParameter(5, 4);

		public string Id => StringDecryptor.Decrypt(5318);

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public IntCommandParameter Send_SampleNo => sampleNo;
	}
}
