/*
 * Value objects for measured data: TargetData groups identifying fields, integer codes, a group
 * list and optional spectrum, color and gloss payloads, while SpectrumData, ColorData and
 * GlossData wrap raw numbers and TargetInfo pairs an Id with a data UUID. None of them check the
 * values they hold.
 */
using System;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// AAに含めるデータ一式を格納した値オブジェクト
    /// </summary>
    public class TargetData
    {
        public TargetData(int n)
        {
            // The integer codes start at -1 rather than 0, and Name starts empty rather than null.
            WarningLevel = -1;
            WarningStatus = -1;
            Diagosis = -1;
            Name = string.Empty;
            // Five zeroed slots; Spectrum, Color and Gloss stay null until assigned, so readers
            // must null-check them.
            GroupList = new int[5];
            Spectrum = null;
            Color = null;
            Gloss = null;
            MeasScie = -1;
            MeasType = -1;
            MeasUv = -1;

        }
        /// <summary>
        /// 測定領域
        /// </summary>
        public DradeVio.Welrevel.Libs.Core.Property.MeasurementArea MeasurementArea { get; set; }

        /// <summary>
        /// 測定表色
        /// </summary>
        public DradeVio.Welrevel.Libs.Core.Property.MeasurementMode MeasurementMode { get; set; }
        /// <summary>
        /// 測定日時
        /// </summary>
        public DateTimeOffset MeasuredDate { get; set; }

        public int WarningLevel { get; set; }
        public int WarningStatus { get; set; }
        public int Diagosis { get; set; }
        public string Name { get; set; }
        public int[] GroupList { get; set; }
        public SpectrumData Spectrum { get; set; }
        public ColorData Color { get; set; }
        public GlossData Gloss { get; set; }
        public int MeasScie { get; set; }   
        public int MeasType { get; set; }
        public int MeasUv { get; set; }
    }

    /// <summary>
    /// 分光データの値オブジェクト
    /// </summary>
    public class SpectrumData
    {
        /// <summary>
        /// Leaves Data null.
        /// </summary>
        public SpectrumData()
        {

        }
        public SpectrumData(double[] data)
        {
            // The array is stored as given, so later changes by the caller show through here.
            this.Data = data;
        }
        public double[] Data { get; set; }
    }


    /// <summary>
    /// 測色値の値オブジェクト
    /// </summary>
    public class ColorData
    {
        /// <summary>
        /// Leaves X, Y and Z at 0.
        /// </summary>
        public ColorData()
        {

        }
        public ColorData(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    /// <summary>
    /// 光沢度の値オブジェクト
    /// </summary>
    public class GlossData
    {
        public GlossData()
        {

        }
        public GlossData(double data)
        {
            this.Data = data;
        }
        public double Data { get; set; }
    }

    /// <summary>
    /// As a struct, its default value has Id 0 and a default DataUUID.
    /// </summary>
    public struct TargetInfo
    {
        public int Id { get; set; }
        public DradeVio.Welrevel.Libs.Core.MeasuredDataUUID DataUUID { get; set; }
    }

}
