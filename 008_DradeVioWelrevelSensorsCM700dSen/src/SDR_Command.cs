/*
 * Sends a sample number and a measurement-condition mode, and receives a response code followed by
 * an array of powered-float parameters. The array's length comes from the WLS_31 wavelength enum
 * value.
 */
using System.Linq;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	internal class SDR_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "SDR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public SDR_Command() : base("SDR")
		{
			// This array must exist before the loop below reads it through Recv_ReflectanceData.
			// With WLS_31 cast to an integer n, Range(0, n) yields n separate parameter objects.
			reflectanceData = Enumerable.Range(0, (int)CM700dConst.CM700dWavelengthDataEnum.WLS_31).Select(_ => new PoweredFloatCommandParameter(5, 2)).ToArray();
			RecvParams.Add(Recv_ResponseCode);
			// Elements are added in array order, so each index lines up with its position after
			// the response code.
			foreach (var parameter in Recv_ReflectanceData)
			{
				RecvParams.Add(parameter);
			}
			// The sample number is sent before the mode.
			SendParams.Add(Send_SampleNo);
			SendParams.Add(Send_MeasCondMode);
		}

		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter(4);

		private readonly PoweredFloatCommandParameter[] reflectanceData;

		private readonly IntCommandParameter sampleNo = IntCommandParameter.CreateFixedLength(5);

		private readonly EnumCommandParameter<SDR_MeasCondModeEnum> measCondMode = EnumCommandParameter<SDR_MeasCondModeEnum>.CreateFixedLength(1);

		public string Id => StringDecryptor.Decrypt(5132);

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public PoweredFloatCommandParameter[] Recv_ReflectanceData => reflectanceData;

		public IntCommandParameter Send_SampleNo => sampleNo;

		public EnumCommandParameter<SDR_MeasCondModeEnum> Send_MeasCondMode => measCondMode;
	}
}
