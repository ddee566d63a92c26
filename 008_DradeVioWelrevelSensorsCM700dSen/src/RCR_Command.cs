/*
 * Defines a single serial command: the constructor registers four enum selections as send
 * parameters, and a response code followed by one color value as receive parameters, with "RCR" as
 * the command text.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	internal class RCR_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "RCR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public RCR_Command() : base("RCR")
		{
			// All fields used here get their values from field initializers, which run before the
			// constructor body, so each object is ready when it is added; the order of these calls
			// fixes the order of the send parameters.
			SendParams.Add(Send_MeasCondMode);
			SendParams.Add(Send_DispCondObs);
			SendParams.Add(Send_DispCondIll);
			SendParams.Add(Send_KindofColorValue);
			// The response code is added before the color value, so it is the first receive
			// parameter.
			RecvParams.Add(Recv_ResponseCode);
			RecvParams.Add(Recv_ColorValue);
		}

		private readonly EnumCommandParameter<RCR_MeasCondModeEnum> measCondMode = EnumCommandParameter<RCR_MeasCondModeEnum>.CreateFixedLength(1);

		private readonly EnumCommandParameter<RCR_DispCondObsEnum> dispCondObs = EnumCommandParameter<RCR_DispCondObsEnum>.CreateFixedLength(1);

		private readonly EnumCommandParameter<RCR_DispCondIllEnum> dispCondIll = EnumCommandParameter<RCR_DispCondIllEnum>.CreateFixedLength(1);

		private readonly EnumCommandParameter<RCR_KindofColorEnum> kindofColorValue = EnumCommandParameter<RCR_KindofColorEnum>.CreateFixedLength(1);

		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4);

		private readonly PoweredFloatCommandParameter colorValue = new PoweredFloatCommandParameter(5, 4);

		internal string Id => StringDecryptor.Decrypt(4996);

		/// <summary>
		/// Info is always empty for this command.
		/// </summary>
		internal string Info => string.Empty;

		/// <summary>
		/// The Send_ and Recv_ properties return the objects held in the fields, the same ones
		/// added to the parameter lists in the constructor.
		/// </summary>
		internal EnumCommandParameter<RCR_MeasCondModeEnum> Send_MeasCondMode => measCondMode;

		internal EnumCommandParameter<RCR_DispCondObsEnum> Send_DispCondObs => dispCondObs;

		internal EnumCommandParameter<RCR_DispCondIllEnum> Send_DispCondIll => dispCondIll;

		internal EnumCommandParameter<RCR_KindofColorEnum> Send_KindofColorValue => kindofColorValue;

		internal ResponseCommandParameter Recv_ResponseCode => responseCode;

		internal PoweredFloatCommandParameter Recv_ColorValue => colorValue;
	}
}
