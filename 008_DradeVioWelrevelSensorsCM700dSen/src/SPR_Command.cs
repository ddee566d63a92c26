using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Reads the stored details of the sample chosen by Send_SampleNo: area, mode, target number,
	/// timestamp fields, profile presence and comment.
	/// </summary>
	internal class SPR_Command : SerialCommandBase
	{
		/// <summary>
		/// The reply is matched against "SPRO", the command name followed by "O".
		/// </summary>
		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4, "SPRO");

		private readonly IntCommandParameter sampleNo = new IntCommandParameter(5, 4);

		private readonly EnumCommandParameter<SPR_MeasCondAreaEnum> measCondArea = new EnumCommandParameter<SPR_MeasCondAreaEnum>(1);

		private readonly EnumCommandParameter<SPR_MeasCondModeEnum> measCondMode = new EnumCommandParameter<SPR_MeasCondModeEnum>(1);

		/// <summary>
		/// Parsed with int.Parse, so a non-numeric field throws FormatException rather than
		/// yielding a default.
		/// </summary>
		private readonly IntCommandParameter dispCondTargetNo = new IntCommandParameter(2, (string str) => int.Parse(str));

		private readonly IntCommandParameter year;

		private readonly IntCommandParameter month;

		private readonly IntCommandParameter day;

		private readonly IntCommandParameter hour;

		private readonly IntCommandParameter minute;

		private readonly IntCommandParameter second;

		private readonly EnumCommandParameter<SPR_UserProfileAppPresenceEnum> userProfileAppPresence;

		private readonly VariableLengthStringCommandParameter comment;

		public string Id => StringDecryptor.Decrypt(5072);

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public IntCommandParameter Send_SampleNo => sampleNo;

		public EnumCommandParameter<SPR_MeasCondAreaEnum> Recv_MeasCondArea => measCondArea;

		public EnumCommandParameter<SPR_MeasCondModeEnum> Recv_MeasCondMode => measCondMode;

		public IntCommandParameter Recv_DispCondTargetNo => dispCondTargetNo;

		public IntCommandParameter Recv_Year => year;

		public IntCommandParameter Recv_Month => month;

		public IntCommandParameter Recv_Day => day;

		public IntCommandParameter Recv_Hour => hour;

		public IntCommandParameter Recv_Minute => minute;

		public IntCommandParameter Recv_Second => second;

		public EnumCommandParameter<SPR_UserProfileAppPresenceEnum> Recv_UserProfileAppPresence => userProfileAppPresence;

		public VariableLengthStringCommandParameter Recv_Comment => comment;
	}
}
