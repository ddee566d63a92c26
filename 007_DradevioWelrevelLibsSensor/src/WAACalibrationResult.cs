/*
 * Records the outcome of one calibration step: it starts unsuccessful with no exception and keeps
 * its step fixed, while IsSuccess and Exception are left for whoever runs the step to set.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using static DradeVio.Welrevel.Libs.Sensor.ViewModel.CalibrationControlViewModel;
using System;

namespace DradeVio.Welrevel.Libs.Sensor 
{
    public class WAACalibrationResult : ICalibrationResult
    {

        public WAACalibrationResult(ICalibrationStep step)
        {
            this.CalibrationStep = step;
            this.Exception = null;
            this.IsSuccess = false;
        }

        public bool IsSuccess { set; get; }

        public WelrevelSensorException Exception { set; get; }

        public ICalibrationStep CalibrationStep { get; }
    }
}
