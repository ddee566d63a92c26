using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Reads reflectance data for one stored sample, selected by sample number and measurement
	/// mode.
	/// </summary>
	internal class SDR_Command : SerialCommandBase
	{
		/// <summary>
		/// The reply is matched against "SDRO", the command name followed by "O".
		/// </summary>
		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4, "SDRO");

		private readonly PoweredFloatCommandParameter[] reflectanceData;

		private readonly IntCommandParameter sampleNo = new IntCommandParameter(5, 4);

		private readonly EnumCommandParameter<SDR_MeasCondModeEnum> measCondMode = new EnumCommandParameter<SDR_MeasCondModeEnum>(1);

		public string Id => StringDecryptor.Decrypt(5132);

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public PoweredFloatCommandParameter[] Recv_ReflectanceData => reflectanceData;

		public IntCommandParameter Send_SampleNo => sampleNo;

		public EnumCommandParameter<SDR_MeasCondModeEnum> Send_MeasCondMode => measCondMode;
	}
}
