using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Deletes the single stored sample selected by Send_SampleNo.
	/// </summary>
	internal class SDD_Command : SerialCommandBase
	{
		/// <summary>
		/// The reply is matched against "SDDO", the command name followed by "O".
		/// </summary>
		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4, "SDDO");

		private readonly IntCommandParameter sampleNo = new IntCommandParameter(5, 4);

		public string Id => StringDecryptor.Decrypt(5174);

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public IntCommandParameter Send_SampleNo => sampleNo;
	}
}
