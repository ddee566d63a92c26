using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Event args carrying a sensor plugin and a sample measurement condition.
    /// </summary>
    public class SampleMeasurementConditionEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are fixed when the args are created, so every handler of one event sees the
        /// same plugin and condition.
        /// </summary>
        private readonly ISensorPlugin _sensorPlugin;
        /// <summary>
        /// The sensor plugin of new measurement condition.
        /// </summary>
        public ISensorPlugin SensorPlugin
        {
            get
            {
                return this._sensorPlugin;
            }
        }

        private readonly IMeasurementCondition _measurementCondition;

        /// <summary>
        /// A new sample measurement mode.
        /// </summary>
        public IMeasurementCondition MeasurementCondition
        {
            get
            {
                return this._measurementCondition;
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="SampleMeasurementConditionEventArgs"/> class.
        /// </summary>
        /// <param name="sensorPlugin">The new sensor plugin.</param>
        /// <param name="measurementCondition">The new measurement condition.</param>
        public SampleMeasurementConditionEventArgs(ISensorPlugin sensorPlugin, IMeasurementCondition measurementCondition)
        {
            this._sensorPlugin = sensorPlugin;
            this._measurementCondition = measurementCondition;
        }
    }
}
