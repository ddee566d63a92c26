using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;

namespace DradeVio.NewCMSA.Core.Legacy
{
    /// <summary>
    /// v2.7 Data Solution
    /// </summary>
    public struct CMSAExternalDocStruct
    {
        /// <summary>
        /// Group count
        /// </summary>
        public int GroupCount;
        /// <summary>
        /// Item List
        /// </summary>
        public IntPtr Groups;
    }

    /// <summary>
    /// v2.7 Data Solution
    /// </summary>
    public struct CMSAExternalGroupDataStruct
    {
        /// <summary>
        /// Name.Length
        /// </summary>
        public int NameLength;
        /// <summary>
        /// Group Name
        /// </summary>
        public IntPtr Name;
        /// <summary>
        /// Measure data count
        /// </summary>
        public int DataCount;
        /// <summary>
        /// Measure data
        /// </summary>
        public IntPtr Data;
    }

    /// <summary>
    /// v2.7 Data Solution
    /// </summary>
    public struct MeasuredDataExternal
    {
        /// <summary>
        /// Cluster Name
        /// </summary>
        public IntPtr Name;
        /// <summary>
        /// Comment
        /// </summary>
        public IntPtr Comment;
        /// <summary>
        /// Instrument
        /// </summary>
        public IntPtr Instrument;
        /// <summary>
        /// Body Number
        /// </summary>
        public IntPtr BodyNumber;
        /// <summary>
        /// Measure type
        /// </summary>
        public int MeasureArea;
        /// <summary>
        /// Specular Component
        /// </summary>
        public int SpecularComponent;
        /// <summary>
        /// System time
        /// </summary>
        public SYSTEMTIME Time;
        // double [31][3]の配列に対するデータへのポインタ
        /// <summary>
        /// 31 reflection
        /// </summary>
        public IntPtr Reflectance;
    }

    /// <summary>
    /// v2.7 Data Solution
    /// </summary>
    public struct SYSTEMTIME
    {
        /// <summary>
        /// Year
        /// </summary>
        public ushort wYear;
        /// <summary>
        /// Month
        /// </summary>
        public ushort wMonth;
        /// <summary>
        /// Day of week
        /// </summary>
        public ushort wDayOfWeek;
        /// <summary>
        /// Day
        /// </summary>
        public ushort wDay;
        /// <summary>
        /// Hour
        /// </summary>
        public ushort wHour;
        /// <summary>
        /// Minute
        /// </summary>
        public ushort wMinute;
        /// <summary>
        /// Second
        /// </summary>
        public ushort wSecond;
        /// <summary>
        /// Millisecond
        /// </summary>
        public ushort wMilliseconds;
    }
}
