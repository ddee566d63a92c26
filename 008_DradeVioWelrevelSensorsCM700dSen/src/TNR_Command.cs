using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Reads the current target sample number. Here the number is received, not sent.
	/// </summary>
	internal class TNR_Command : SerialCommandBase
	{
		/// <summary>
		/// The reply is matched against "TNRO", the command name followed by "O".
		/// </summary>
		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4, "TNRO");

		private readonly IntCommandParameter sampleNo = new IntCommandParameter(5, 4);

		public string Id => StringDecryptor.Decrypt(5272);

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public IntCommandParameter Recv_SampleNo => sampleNo;
	}
}
