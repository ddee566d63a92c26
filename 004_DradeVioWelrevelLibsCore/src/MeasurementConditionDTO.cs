using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Unknown measurement condition dto
    /// </summary>
    public class UnknownMeasurementConditionDTO : IMeasurementConditionDTO, IWelrevelSerializable
    {
        #region Constractor

        /// <summary>
        /// Default constractor
        /// </summary>
        public UnknownMeasurementConditionDTO() : base()
        {
            // A fixed placeholder ID marks the condition as not tied to any sensor.
            SensorId = "UnkownSensorId";
        }

        #endregion Constractor

        #region インターフェース実装

        /// <summary>
        /// Return version. 
        /// </summary>
        public int Version
        {
            // Fixed at 1; readers branch on this value.
            get { return 1; }
        }

        #endregion インターフェース実装

        #region Property

        private string _sensorId;
        /// <summary>
        /// ISpectroscopicSensor unique ID
        /// </summary>
        public string SensorId
        {
            get { return _sensorId; }
            set { _sensorId = value; }
        }
        #endregion Property
    }

    /// <summary>
    /// Unknown measurement condition dto for test
    /// </summary>
    public class MeasurementConditionDTOForTest : IMeasurementConditionDTO, IWelrevelSerializable
    {
        #region Constractor

        /// <summary>
        /// Default constractor
        /// </summary>
        public MeasurementConditionDTOForTest() : base()
        {
            // Empty, unlike the unknown DTO's placeholder, so the two DTO types can be told apart
            // by sensor ID as well.
            SensorId = string.Empty;
        }

        #endregion Constractor

        #region インターフェース実装

        /// <summary>
        /// Return version. 
        /// </summary>
        public int Version
        {
            // Fixed at 1 like the other DTOs.
            get { return 1; }
        }

        #endregion インターフェース実装

        #region Property

        private string _sensorId;
        /// <summary>
        /// ISpectroscopicSensor unique ID
        /// </summary>
        public string SensorId
        {
            get { return _sensorId; }
            set { _sensorId = value; }
        }
        #endregion Property
    }

}
