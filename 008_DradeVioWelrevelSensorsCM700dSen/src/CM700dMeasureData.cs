/*
 * Data holders for one colour-measuring sensor's settings and results. Three mutable structs pair
 * a measurement area with either a timestamp or an int array, plus an int attribute in one of
 * them. DataPropertyData keeps a reflectance array with its specular mode and an out-of-range
 * flag, and DataPropertyDataColor extends it with colour space, observer and illuminant values.
 * CM700dMeasurementReceiveData sizes a reflectance buffer from a spectrum count at construction,
 * and SetReflectanceValue later fills that buffer from parsed command parameters.
 */
using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// CM-700dの初期スキャン用データ管理構造体
    /// </summary>
    public struct MeasuredDataProperty
    {
        /// <summary>
        /// Backs MeasurementArea; as a struct field it defaults to the enum's zero value until set.
        /// </summary>
        private CM700dMeasurementAreaEnum _mesSize;
        private DateTimeOffset _mesDate;

        public CM700dMeasurementAreaEnum MeasurementArea
        {
            get { return _mesSize; }
            set { _mesSize = value; }
        }

        public DateTimeOffset Date
        {
            get { return _mesDate; }
            set { _mesDate = value; }
        }
    }

    /// <summary>
    /// CM-700dのサンプルデータ設定用データ管理構造体
    /// </summary>
    public struct SampleDataProperty
    {
        private CM700dMeasurementAreaEnum _measurementArea;
        /// <summary>
        /// Left null in a default-constructed struct; copying the struct copies only this
        /// reference, so copies share one array.
        /// </summary>
        private int[] _data;

        public CM700dMeasurementAreaEnum MeasurementArea
        {
            get { return _measurementArea; }
            set { _measurementArea = value; }
        }

        public int[] Date
        {
            // Returns the stored array itself, so callers can change its elements without going
            // through the setter.
            get { return _data; }
            set { _data = value; }
        }
    }

    /// <summary>
    /// CM-700dのターゲットデータ設定用データ管理構造体
    /// </summary>
    public struct TargetDataProperty
    {
        private CM700dMeasurementAreaEnum _measurementArea;
        private int[] _data;
        /// <summary>
        /// Stored as given, with no range check here.
        /// </summary>
        private int _dataAttribute;

        public CM700dMeasurementAreaEnum MeasurementArea
        {
            get { return _measurementArea; }
            set { _measurementArea = value; }
        }

        public int[] Date
        {
            get { return _data; }
            set { _data = value; }
        }

        public int DataAttribute
        {
            get { return _dataAttribute; }
            set { _dataAttribute = value; }
        }
    }

    /// <summary>
    /// CM-700dの反射率データデータ格納用データ管理構造体
    /// </summary>
    class DataPropertyData
    {
        private readonly CM700dSpecularComponentEnum _specularComponent;
        private readonly double[] _dataValue;
        private bool _isOutOfRange = false;

        /// <summary>
        /// The array is kept by reference, so later changes by the caller show through DataValue.
        /// </summary>
        public DataPropertyData(CM700dSpecularComponentEnum specularComponent, double[] dataValue, bool isOutOfRange = false)
        {
            _specularComponent = specularComponent;
            _dataValue = dataValue;
            // Unlike the other two fields, the out-of-range flag stays writable after construction
            // through this property.
            IsOutOfRange = isOutOfRange;
        }

        /// <summary>
        /// 正反射光モード
        /// </summary>
        public CM700dSpecularComponentEnum SpecularComponent
        {
            get { return _specularComponent; }
        }

        /// <summary>
        /// 反射率
        /// </summary>
        public double[] DataValue
        {
            get { return _dataValue; }
        }

        /// <summary>
        /// 反射率が範囲外
        /// </summary>
        public bool IsOutOfRange
        {
            get { return _isOutOfRange; }
            set { _isOutOfRange = value; }
        }
    }

    /// <summary>
    /// CM-700dの測定値データ格納用データ管理構造体
    /// </summary>
    partial class DataPropertyDataColor : DataPropertyData
    {
        private readonly int _colorSpace;
        private readonly ObserverEnum _observer;
        private readonly IlluminantEnum _illuminant;
        private readonly IlluminantEnum _illuminant2;

        public int ColorSpace
        {
            get { return _colorSpace; }
        }

        public ObserverEnum Observer
        {
            get { return _observer; }
        }

        public IlluminantEnum Illuminant
        {
            get { return _illuminant; }
        }

        public IlluminantEnum Illuminant2
        {
            get { return _illuminant2; }
        }
    }

    /// <summary>
    /// 測定値受信用データ格納用データ管理構造体
    /// </summary>
    class CM700dMeasurementReceiveData
    {
        private int _spectrumDataCount;
        private double[] _reflectanceValueList;
        private string _errcode;
        private CM700dSpecularComponentEnum _specularComponent;

        public CM700dMeasurementReceiveData(int spectrumDataCount, CM700dSpecularComponentEnum specularComponent)
        {
            // Starts as an empty string rather than null, so reading Errcode before any assignment
            // gives "".
            _errcode = string.Empty;
            _spectrumDataCount = spectrumDataCount;
            // Reads the property, so it must come after the count is assigned; swapping the two
            // lines would allocate a zero-length array. A count of 0 gives an empty buffer, and a
            // negative count makes the allocation throw.
            _reflectanceValueList = new double[SpectrumDataCount];
            _specularComponent = specularComponent;
        }

        public int SpectrumDataCount
        {
            get
            {
                return _spectrumDataCount;
            }
        }

        public double[] ReflectanceValueList
        {
            get
            {
                return _reflectanceValueList;
            }
        }

        public CM700dSpecularComponentEnum SpecularComponent
        {
            get
            {
                return _specularComponent;
            }
        }

        public string Errcode
        {
            get
            {
                return _errcode;
            }
            set
            {
                _errcode = value;
            }
        }

        /// <summary>
        /// 測定値の反射率データをセットする
        /// </summary>
        /// <param name="refValList">レスポンスから抽出された測定値配列</param>
        public void SetReflectanceValue(PoweredFloatCommandParameter[] refValList)
        {
            // The loop indexes both arrays up to SpectrumDataCount, so their lengths must match;
            // for example, a count of 31 needs exactly 31 parameters. A null refValList throws at
            // .Length.
            WelrevelAssert.Assert(refValList.Length == SpectrumDataCount, "Invalid Parameter", "CM700dSensorController.SetReflectanceValue", 493);

            for (int i = 0; i < SpectrumDataCount; i++)
            {
                // Overwrites the buffer created in the constructor in place, so anyone already
                // holding ReflectanceValueList sees the new values.
                ReflectanceValueList[i] = refValList[i].Value;
            }
        }
    }
}
