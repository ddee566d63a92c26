using System;
using System.Linq;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Class to handle the data from the sensor using internally.
    /// 測定データのプロパティ情報を｢扱うためのデータクラス
    /// </summary>
    internal class DataPropertyData
    {
        //Constructor
        public DataPropertyData(_CMMISDK_DataType dataType, CMMISDK_Data data,MeasuredDataStatus status)
        {
            // DataType and Data are fixed at construction; Status and MeasuredDate stay settable
            // so they can be filled in later. MeasuredDate is not set here and holds
            // default(DateTimeOffset) until assigned.
            DataType = dataType;
            Data     = data;
            Status   = status;
        }

        /// <summary>
        /// The flag marks values outside the warranted range.
        /// </summary>
        public DataPropertyData(_CMMISDK_DataType dataType, CMMISDK_Data data, bool isOutOfWarrantRange)
            : this(dataType, data, isOutOfWarrantRange ? MeasuredDataStatus.OutofWarrantRange : MeasuredDataStatus.InWarrantRange)
        {
        }

        // CMMISDK Library side data type
        // CMMISDKライブラリ側のデータタイプ
        public _CMMISDK_DataType DataType { get; }

        // CMMISDK Library side data
        // CMMISDKライブラリ側のデータ
        public CMMISDK_Data Data { get; }

        // Measurement date and time
        // 測定日時
        public DateTimeOffset MeasuredDate { get; set; }

        // Measurement status
        // 測定ステータス
        public MeasuredDataStatus Status { get; set; }
    }

    /// <summary>
    /// Class that handles color data from sensors
    /// センサからのカラーデータを取り扱うクラス
    /// </summary>
    internal class DataPropertyDataColor : DataPropertyData
    {
        //Constructor
        public DataPropertyDataColor(_CMMISDK_DataType dataType, CMMISDK_ColorCond colorCond, CMMISDK_Data data): base(dataType,data,false)
        {
            // The colour conditions are kept with the raw data so later steps can read the
            // conditions the colour values were measured under.
            ColorCond = colorCond;
        }

        // Conditions of measured colors
        // 測定色の条件
        public CMMISDK_ColorCond ColorCond { get; }
    }
}
