/*
 * Defines a command that sends only a sample number and receives a longer record. That record
 * holds a response code, two enum conditions, a fixed-length integer, six separate date-and-time
 * integers, an enum presence value and a variable-length string at the end. Several receive fields
 * have no initializer and are created in the constructor instead. Each of them must be assigned
 * before its property is added to RecvParams.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	internal class SPR_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "SPR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public SPR_Command() : base("SPR")
		{
			// This is created first so the field is set when it is added last. Adding it before
			// this assignment would put the field's default value in the list instead of the
			// parameter.
			comment = new VariableLengthStringCommandParameter(11);
			RecvParams.Add(Recv_ResponseCode);
			// Send and receive parameters go into separate lists. Placing this send registration
			// between receive additions therefore leaves the receive order unchanged.
			SendParams.Add(Send_SampleNo);
			RecvParams.Add(Recv_MeasCondArea);
			RecvParams.Add(Recv_MeasCondMode);
			RecvParams.Add(Recv_DispCondTargetNo);
			// Each date and time field is assigned just before its property is added. Swapping any
			// such pair would register the unassigned default value.
			year = IntCommandParameter.Create();
			RecvParams.Add(Recv_Year);
			month = IntCommandParameter.Create();
			RecvParams.Add(Recv_Month);
			day = IntCommandParameter.Create();
			RecvParams.Add(Recv_Day);
			hour = IntCommandParameter.Create();
			RecvParams.Add(Recv_Hour);
			minute = IntCommandParameter.Create();
			RecvParams.Add(Recv_Minute);
			second = IntCommandParameter.Create();
			RecvParams.Add(Recv_Second);
			// Like the date and time fields, this uses the plain Create factory rather than the
			// fixed-length one.
			userProfileAppPresence = EnumCommandParameter<SPR_UserProfileAppPresenceEnum>.Create();
			RecvParams.Add(Recv_UserProfileAppPresence);
			// The string is registered after every other field, as the final receive parameter.
			RecvParams.Add(Recv_Comment);
		}

		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4);

		/// <summary>
		/// In this command the sample number is the only send parameter.
		/// </summary>
		private readonly IntCommandParameter sampleNo = IntCommandParameter.CreateFixedLength(5);

		private readonly EnumCommandParameter<SPR_MeasCondAreaEnum> measCondArea = EnumCommandParameter<SPR_MeasCondAreaEnum>.CreateFixedLength(1);

		private readonly EnumCommandParameter<SPR_MeasCondModeEnum> measCondMode = EnumCommandParameter<SPR_MeasCondModeEnum>.CreateFixedLength(1);

		/// <summary>
		/// This uses the fixed-length factory with a length of 2, unlike the year-to-second fields
		/// built with Create.
		/// </summary>
		private readonly IntCommandParameter dispCondTargetNo = IntCommandParameter.CreateFixedLength(2);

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
