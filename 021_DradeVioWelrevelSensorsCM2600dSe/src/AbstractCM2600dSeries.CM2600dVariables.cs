/*
 * Nested static class holding compile-time constants for the CM2600d series sensor class: a
 * spectrum data table count and the lower and upper bounds for environment numbers.
 */
using DradeVio.Welrevel.Libs.Sensor;
using Prism.Mvvm;
using System;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor, IDisposable
    {
        public static class CM2600dVariables
        {
            /// <summary>
            /// SpectrumData 테이블 개수
            /// </summary>
            public const int SpectrumDataCount = 39;

            /// <summary>
            /// Paired with EnvironmentNoMax; read as an inclusive range, 1 to 6 allows six
            /// environment numbers.
            /// </summary>
            public const int EnvironmentNoMin = 1;

            public const int EnvironmentNoMax = 6;
        }
    }
}
