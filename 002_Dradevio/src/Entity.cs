/*
 * Defines data holders for measurement, calibration, UV-adjustment, target, sample, color and
 * tolerance data. Every constructor here allocates all of its type's list and dictionary
 * properties, so those start empty rather than null, though any setter can still replace them with
 * null. Strings stay null, and DateTime and numeric properties keep their defaults until assigned.
 * TargetData, SampleData and TargetDataPack are composed from the smaller types, and
 * ToleranceParam is the only type that defines its own equality.
 */
using System;
using System.Collections.Generic;
using Dradevio.CMMISDK.API;

namespace Dradevio
{
    public class DataForm
    {
        public DataType DataType { get; set; }
        public IrradiationDirection IrradiationDirection { set; get; }
    }

    public class SpecData
    {
        public List<double> Spec { get; set; }
        public double Gloss { get; set; }
        public SpecData()
        {
            Spec = new List<double>();
        }
    }

    public class MeasDataColor
    {
        public ColorSpace color { get; set; }
        public Dictionary<MeasDataType, List<double>> data { get; set; }
        public MeasDataColor()
        {
            data = new Dictionary<MeasDataType, List<double>>();
        }
    }

    public class EnvironmentalData
    {
        public int temperature { get; set; }
        public int humidity { get; set; }
    }

    public class ColorCalData
    {
        public List<double> Data { get; set; }
        public int PlateId { get; set; }

        public ColorCalData()
        {
            Data = new List<double>();
        }
    }

    public class GlossCalData
    {
        public double Data { get; set; }
        public int PlateId { get; set; }
    }

    public class UserCalData
    {
        public List<double> Data { get; set; }
        public int PlateId { get; set; }

        public UserCalData()
        {
            Data = new List<double>();
        }
    }

    public class UserCalData2
    {
        public List<double> Data { get; set; }
        /// <summary>
        /// Same shape as UserCalData, except that the plate is identified by a string instead of an
        /// int.
        /// </summary>
        public string PlateId { get; set; }

        public UserCalData2()
        {
            Data = new List<double>();
        }
    }

    public class UvAdjustIndex
    {
        public double value { get; set; }
        public double tolerance { get; set; }
    }

    public class UvAdjustCoef
    {
        public List<double> coefficient { get; set; }
        public List<double> correction { get; set; }
        public List<double> param { get; set; }
        /// <summary>
        /// The constructor sets only the three lists, so date stays DateTime.MinValue until
        /// assigned and count-style scalars stay zero.
        /// </summary>
        public DateTime date { get; set; }

        public UvAdjustCoef()
        {
            coefficient = new List<double>();
            correction = new List<double>();
            param = new List<double>();
        }
    }

    public class UvAdjustGG
    {
        public int count { get; set; }
        public List<double> WI { get; set; }
        public List<double> Tint { get; set; }

        public UvAdjustGG()
        {
            WI = new List<double>();
            Tint = new List<double>();
        }
    }

    public class GGData
    {
        public Dictionary<int, List<double>> UvFull { get; set; }
        public Dictionary<int, List<double>> UvCut { get; set; }

        public GGData()
        {
            UvFull = new Dictionary<int, List<double>>();
            UvCut = new Dictionary<int, List<double>>();
        }
    }

    public class MeasCondSMC
    {
        public OnOff enable { get; set; }
        public int times { get; set; }
        public double threshold { get; set; }
    }
    
    // 次開発品で利用するクラス
    public class ColorValue
    {
        public string Id { get; set; }
        public ColorSpace ColorModeId { get; set; }
        public DateTime Date { get; set; }
        public Dictionary<string, double> Value { get; set; }
        public Dictionary<string, string> CharValue { get; set; }
        public List<Dictionary<string, double>> AllAngleValue { get; set; }


        public ColorValue()
        {
            Value = new Dictionary<string, double>();
            CharValue = new Dictionary<string, string>();
            AllAngleValue = new List<Dictionary<string, double>>();
        }
    }

    public class TargetData
    {
        public DateTime Date { get; set; }
        public List<int> Group { get; set; }
        public string Name { get; set; }
        // 12分光データまたはODデータのリスト
        public Dictionary<IrradiationDirection, List<List<double>>> Data { get; set; }
        public double Gloss { get; set; }
        public ColorValue ColorData { get; set; }
        public MeasCondMode Mode { get; set; }
        public MeasArea Area { get; set; }
        public DataForm DataForm { get; set; }

        public TargetData()
        {
            // ColorData and DataForm are created here, so nested reads such as DataForm.DataType
            // work on a freshly built TargetData without a null check. Name stays null and Date
            // stays DateTime.MinValue.
            Data = new Dictionary<IrradiationDirection, List<List<double>>>();
            ColorData = new ColorValue();
            DataForm = new DataForm();
            Group = new List<int>();
        }
    }

    public class TargetDataPack
    {
        public DateTime date { get; set; }
        public List<int> group_list { get; set; }
        public MeasType meas_type { get; set; }
        public MeasCondMode meas_mode { get; set; }
        public MeasArea meas_area { get; set; }
        public MeasAngle meas_angle { get; set; }
        public LightDirection l_direction { get; set; }
        public MeasCondScie meas_scie { get; set; }
        public MeasCondUv meas_uv { get; set; }
        public DataWarning warning { get; set; }    // 未測定状態なら、pack_listに入ってこない
        public int diagnosis { get; set; } // 最大値にもとづいて決定する。値がないときは、-1
        public DataAttr data_attr { get; set; }
        public int warning_level { get; set; }
        public Dictionary<DataId, List<double>> data { get; set; }
        public ColorData data_color { get; set; }
        public string name { get; set; }

        public TargetDataPack()
        {
            group_list = new List<int>();
            data = new Dictionary<DataId, List<double>>();
            // data_color starts as its own ColorData with empty data1 and data2 maps. name and the
            // enum properties keep their defaults, and warning and diagnosis are not set here at
            // all.
            data_color = new ColorData();
        }
    }

    public class ColorData
    {
        public Observer obs1 { get; set; }
        public Observer obs2 { get; set; }
        //10度観察時に使用する光源
        public Illuminant ill1 { get; set; }
        //2度観察時に使用する光源
        public Illuminant ill2 { get; set; }

        public Dictionary<DataId, List<double>> data1 { get; set; }
        public Dictionary<DataId, List<double>> data2 { get; set; }

        public ColorData()
        {
            data1 = new Dictionary<DataId, List<double>>();
            data2 = new Dictionary<DataId, List<double>>();
        }
    }

    public class ToleranceData
    {
        public Dictionary<int,ToleranceParam> Tolerance { get; set; }
        public ToleranceData()
        {
            Tolerance = new Dictionary<int, ToleranceParam>();
        }
    }

    public class ToleranceParam
    {
        public byte Upper_enable { get; set; }
        public double Upper_value { get; set; }
        public byte Lower_enable { get; set; }
        public double Lower_value { get; set; }
        /// <summary>
        /// Value equality over all four fields, using exact == on the doubles. As a result, a NaN
        /// value never equals anything, and 0.0 equals -0.0.
        /// </summary>
        public override bool Equals(object obj)
        {
            var compare = obj as ToleranceParam;
            if (compare == null)
            {
                return false;
            }
            return this.Upper_enable == compare.Upper_enable
                && this.Upper_value == compare.Upper_value
                && this.Lower_enable == compare.Lower_enable
                && this.Lower_value == compare.Lower_value;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }

    public class ParametricCoef
    {
        public List<double> CMC { get; set; }
        public List<double> DeltaE94 { get; set; }
        public List<double> DeltaE00 { get; set; }
        public List<double> DeltaE94SP { get; set; }

        public ParametricCoef()
        {
            CMC = new List<double>();
            DeltaE94 = new List<double>();
            DeltaE00 = new List<double>();
            DeltaE94SP = new List<double>();
        }
    }

    // ターゲットデータを比較する際に使用する

    public class SampleData
    {
        public DateTime Date { get; set; }
        public string Name { get; set; }
        public SpecData Data { get; set; }
        public Dictionary<IrradiationDirection, List<List<double>>> AllAngleData { get; set; }
        public ColorValue ColorData { get; set; }
        public MeasCondMode Mode { get; set; }
        public MeasArea Area { get; set; }
        public DataForm DataForm { get; set; }
        
        // CM-M6のみで使うデータ
        public int relation_target {get;set;}

        public SampleData()
        {
            // Data holds a single SpecData, a spectrum list plus one gloss value. AllAngleData
            // keeps, per irradiation direction, a list of value lists. The constructor creates
            // both, along with ColorData and DataForm.
            AllAngleData = new Dictionary<IrradiationDirection, List<List<double>>>();
            Data = new SpecData();
            ColorData = new ColorValue();
            DataForm = new DataForm();
        }

    }
}
