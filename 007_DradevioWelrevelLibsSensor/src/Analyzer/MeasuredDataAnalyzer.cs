/*
 * Binds one MeasuredData to a sensor-specific ISensorAnalyzer and a GeneralMeasuredDataAnalyzer
 * and forwards queries to them, so callers set the data once and then ask without passing it
 * again. SetMeasuredData comes first and returns the same instance for chaining. Condition, date,
 * property and spectral queries go to the sensor analyzer, while color, bank and none-value
 * queries go to the general analyzer. Only the condition getters and GetProperties check for unset
 * data.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor.Analyzer
{
    public class MeasuredDataAnalyzer
    {
        private ISensorAnalyzer _analyzer;

        private MeasuredData _measuredData;

        private GeneralMeasuredDataAnalyzer _generalAnalyzer;

        /// <summary>
        /// Private, so instances are made only through the constructor that takes a sensor
        /// analyzer.
        /// </summary>
        private MeasuredDataAnalyzer()
        {

        }

        public MeasuredDataAnalyzer(ISensorAnalyzer sensorAnalyzer)
            : this()
        {
            _generalAnalyzer = new GeneralMeasuredDataAnalyzer();
            _analyzer = sensorAnalyzer;
        }

        public MeasuredDataAnalyzer SetMeasuredData(MeasuredData measuredData)
        {
            _measuredData = measuredData;
            return this;
        }
        
        public IMeasurementCondition GetMeasurementCondition()
        {
            // Returns null when no data has been set, without calling the sensor analyzer.
            if (_measuredData == null)
            {
                return null;
            }
            return _analyzer.GetMeasurementCondition(_measuredData);
        }

        public IMeasurementCondition GetMeasurementConditionForEdit()
        {
            if (_measuredData == null)
            {
                return null;
            }
            return _analyzer.GetMeasurementConditionForEdit(_measuredData);
        }

        public MeasuredDate GetMeasuredDate()
        {
            // Goes straight to the sensor analyzer without the unset-data check of GetProperties,
            // and yields the first date found or the default when there is none.
            return _analyzer.GetProperties<MeasuredDate>(_measuredData, PropertyCode.MeasurementDate).FirstOrDefault();
        }

        public IEnumerable<T> GetProperties<T>(PropertyCode pCode)
        {
            if (_measuredData == null)
            {
                return Enumerable.Empty<T>();
            }
            return _analyzer.GetProperties<T>(_measuredData, pCode);
        }

        /// <summary>
        /// Compares the DateTime part of the stored value field by field down to seconds, so
        /// fractions are ignored: a time of 10:20:30.900 matches second 30. A null date or an empty
        /// value gives false.
        /// </summary>
        public bool IsSame(MeasuredDate measuredDate, int year, int month, int day, int hour, int minute, int second)
        {
            if (measuredDate == null)
            {
                return false;
            }
            if (!measuredDate.Value.HasValue)
            {
                return false;
            }

            var time = measuredDate.Value.Value;
            if (time.DateTime.Year != year)
            {
                return false;
            }

            if (time.DateTime.Month != month)
            {
                return false;
            }

            if (time.DateTime.Day != day)
            {
                return false;
            }

            if (time.DateTime.Hour != hour)
            {
                return false;
            }

            if (time.DateTime.Minute != minute)
            {
                return false;
            }

            if (time.DateTime.Second != second)
            {
                return false;
            }

            return true;
        }

        public double? GetMaxSpectralValue()
        {
            return _analyzer.GetMaxSpectralValue(_measuredData);
        }

        public Dictionary<ColorSpaceEnum, Tuple<double, double>> GetMaxMinColorValue()
        {
            // Each tuple holds the minimum first and the maximum second, whatever the method name
            // suggests.
            return _generalAnalyzer.GetMinMaxColorValue(_measuredData);
        }

        public IEnumerable<IlluminantEnum> GetColorXYZIlluminants()
        {
            return _generalAnalyzer.GetColorXYZIlluminants(_measuredData);
        }

        public bool HasIlluminant(IlluminantEnum illuminant)
        {
            return _generalAnalyzer.HasIlluminant(_measuredData, illuminant);
        }

        public IEnumerable<ObserverEnum> GetColorXYZObservers()
        {
            return _generalAnalyzer.GetColorXYZObservers(_measuredData);
        }

        public bool HasObserver(ObserverEnum observer)
        {
            return _generalAnalyzer.HasObserver(_measuredData, observer);
        }

        public int GetBankCount()
        {
            return _generalAnalyzer.GetBankCount(_measuredData);
        }

        public bool IsNoneValue(int value)
        {
            return _generalAnalyzer.IsNoneValue(value);
        }
        
        public string GetDeviceModel()
        {
            string deviceModel = string.Empty;
            // Uses the guarded GetProperties, so unset data or a missing DeviceModel property
            // yields an empty string instead of null.
            IEnumerable<DeviceModel> deviceModelList = this.GetProperties<DeviceModel>(PropertyCode.DeviceModel);
            if (deviceModelList.Any())
            {
                deviceModel = deviceModelList.FirstOrDefault().Value;
            }
            return deviceModel;
        }
    }
}
