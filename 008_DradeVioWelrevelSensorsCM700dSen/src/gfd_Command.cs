/*
 * Describes the "gfd" serial exchange, which sends no parameters and reads back a response code
 * and three integers for the periodic calibration start year, month and day. Callers read the
 * parsed values through the Recv_ properties, which expose the same objects the constructor
 * registers.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	internal class gfd_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "gfd" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public gfd_Command() : base("gfd")
		{
			// The reply fields are taken in the order of these Add calls, so the response code
			// stays first and the date comes as year, month, day.
			RecvParams.Add(Recv_ResponseCode);
			RecvParams.Add(Recv_PeriodicCalibrationStartYear);
			RecvParams.Add(Recv_PeriodicCalibrationStartMonth);
			RecvParams.Add(Recv_PeriodicCalibrationStartDay);
		}

		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter();

		private readonly IntCommandParameter periodicCalibrationStartYear = IntCommandParameter.Create();

		private readonly IntCommandParameter periodicCalibrationStartMonth = IntCommandParameter.Create();

		private readonly IntCommandParameter periodicCalibrationStartDay = IntCommandParameter.Create();

		public string Id => "gfd";

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public IntCommandParameter Recv_PeriodicCalibrationStartYear => periodicCalibrationStartYear;

		public IntCommandParameter Recv_PeriodicCalibrationStartMonth => periodicCalibrationStartMonth;

		public IntCommandParameter Recv_PeriodicCalibrationStartDay => periodicCalibrationStartDay;
	}
}
