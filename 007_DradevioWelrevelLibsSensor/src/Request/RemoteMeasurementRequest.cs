using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Sensor.Request
{
    /// <summary>
    /// Request for remote sensor's measurement.
    /// </summary>
    public class RemoteMeasurementRequest : IWelrevelRequest
    {
        /// <summary>
        /// Holds only what it is given. Null arguments are stored as they are and never checked.
        /// </summary>
        private readonly ISensor _sensor;
        private readonly Action<MeasuredData> _onMeasured;
        private readonly Action<WelrevelRuntimeException> _onMeasuredError;

        /// <summary>
        /// Contructor
        /// </summary>
        public RemoteMeasurementRequest(ISensor sensor, Action<MeasuredData> onMeasured, Action<WelrevelRuntimeException> onMeasuredError)
        {
            _sensor = sensor;
            _onMeasured = onMeasured;
            _onMeasuredError = onMeasuredError;
        }

        /// <summary>
        /// Target sensor.
        /// </summary>
        public ISensor Sensor
        {
            get
            {
                return _sensor;
            }
        }

        /// <summary>
        /// On measured callback method.
        /// </summary>
        public Action<MeasuredData> OnMeasured
        {
            get
            {
                return _onMeasured;
            }
        }

        /// <summary>
        /// On measured callback method when there are an exception.
        /// </summary>
        public Action<WelrevelRuntimeException> OnMeasuredError
        {
            get
            {
                return _onMeasuredError;
            }
        }
    }
}
