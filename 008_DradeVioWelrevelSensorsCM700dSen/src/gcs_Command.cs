/*
 * Describes the "gcs" exchange, which sends nothing. It reads three values in order: a response
 * code, a periodic-calibration enable typed by gcs_PeriodicCalibrationEnable, and an integer
 * interval. Callers read them through the Recv_ properties, which return the objects registered in
 * RecvParams.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class gcs_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "gcs" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public gcs_Command() : base("gcs")
        {
            RecvParams.Add(Recv_ResponseCode);
            // The enable comes before the interval in RecvParams. The two have different types,
            // but swapping these lines would still compile, because both already go into the same
            // list.
            RecvParams.Add(Recv_PeriodicCalibrationEnable);
            RecvParams.Add(Recv_PeriodicCalibrationInterval);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        private readonly EnumCommandParameter<gcs_PeriodicCalibrationEnable> _periodicCalibrationEnable = EnumCommandParameter<gcs_PeriodicCalibrationEnable>.Create();

        private readonly IntCommandParameter _periodicCalibrationInterval = IntCommandParameter.Create();

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7488);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public EnumCommandParameter<gcs_PeriodicCalibrationEnable> Recv_PeriodicCalibrationEnable => _periodicCalibrationEnable;

        public IntCommandParameter Recv_PeriodicCalibrationInterval => _periodicCalibrationInterval;
    }
}
