using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Command "gfd" reads the periodic calibration start date as separate year, month and day
	/// fields, each checked by the instrument's response code.
	/// </summary>
	internal class gfd_Command : SerialCommandBase
	{
		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter();

		/// <summary>
		/// Year, month and day are kept as separate parameters, so a caller must combine and
		/// validate them together to form a real date.
		/// </summary>
		private readonly IntCommandParameter periodicCalibrationStartYear = new IntCommandParameter(0m, 2000uL, 2017uL);

		private readonly IntCommandParameter periodicCalibrationStartMonth = new IntCommandParameter(0m, 12uL, 1uL);

		private readonly IntCommandParameter periodicCalibrationStartDay = new IntCommandParameter(0m, 31uL, 1uL);

		/// <summary>
		/// This id is the command text the instrument recognizes; changing it breaks the exchange.
		/// </summary>
		public string Id => "gfd";

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;

		public IntCommandParameter Recv_PeriodicCalibrationStartYear => periodicCalibrationStartYear;

		public IntCommandParameter Recv_PeriodicCalibrationStartMonth => periodicCalibrationStartMonth;

		public IntCommandParameter Recv_PeriodicCalibrationStartDay => periodicCalibrationStartDay;
	}
}
