/*
 * Declares managed mirrors of native SDK data records, one sequential, byte-packed struct per
 * record, plus an internal table of size and bit-flag constants and several enums of selector and
 * status codes. Each struct is copied field by field to or from native memory by the interop
 * marshaller, so field order, field types and every SizeConst together fix the byte layout the
 * native side sees. Fixed-length native arrays and text buffers become managed arrays that the
 * marshaller copies inline. Their lengths come from the attribute literals, not from the constants
 * in Define. A struct made with new or default has null array fields, so give each array its full
 * SizeConst length before marshalling to native memory, since a shorter array makes the marshaller
 * throw.
 */
using System.Runtime.InteropServices;
using System.Threading;
using Timer = System.Threading.Timer;



namespace Dradevio.CMMISDK.API
{
    /// <summary>
    /// Eight bytes with Pack = 1: two four-byte ints with no padding. CharSet has no effect on this
    /// struct or any other here, since none has a string or char field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_EnvironmentalData
    {
        /// int
        public int temperature;

        /// int
        public int humidity;
    }

    /// <summary>
    /// Marshals as 4 + 500 × 4 = 2004 bytes, and the list length equals Define.SIZE_ERROR_LOG.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_ErrorLog
    {
        /// int
        public int current_num;

        /// int[500]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 500)]
        public int[] list;
    }

    /// <summary>
    /// The data array holds 307200 ints, Define.SIZE_IMAGE_FINDER, so one copy moves 8 + 1,228,800
    /// = 1,228,808 bytes. The width and height fields never resize the array.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_FinderImage
    {
        /// int
        public int width;

        /// int
        public int height;

        /// int[307200]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 307200)]
        public int[] data;
    }

    /// <summary>
    /// Each array holds 195 doubles, 1560 bytes, so the struct marshals as 3120 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_GGData
    {
        /// double[195]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 195)]
        public double[] UvFull;

        /// double[195]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 195)]
        public double[] UvCut;
    }

    /// <summary>
    /// A single Define.SIZE_GROUP_NAME (32) byte buffer. The array stays full-length whatever the
    /// text length, and turning it into a string is left to the caller.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_Group
    {
        /// BYTE[32]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
    }

    /// <summary>
    /// The 1600-byte length equals Define.SIZE_GROUP_ALL × Define.SIZE_GROUP_NAME (50 × 32), though
    /// the attribute states the literal rather than the product.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_GroupAll
    {
        /// BYTE[1600]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1600)]
        public byte[] name;
    }

    /// <summary>
    /// Five ints, Define.SIZE_GROUP, the same length as the group_list fields of the target
    /// property structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_GroupList
    {
        /// int[5]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public int[] group;
    }

    /// <summary>
    /// Four ints, Define.SIZE_IP. Each element takes a full four bytes in the marshalled layout
    /// whatever value it holds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_IP
    {
        /// int[4]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] IpAddress;
    }

    /// <summary>
    /// The data length 153600 equals Define.SIZE_IMAGEDATA, 320 × 240 × 2. As an int array it
    /// marshals as 614,400 bytes plus the two size ints, 614,408 in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_Image
    {
        /// int
        public int width;

        /// int
        public int height;

        /// int[153600]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 153600)]
        public int[] data;
    }

    /// <summary>
    /// BOOL is a four-byte int natively, hence the int DHCP field: zero is false and any nonzero
    /// value is true. With Pack = 1 the 33-byte Ssid (Define.SIZE_SSID) leaves PassKey at the odd
    /// offset 4 + 4 + 3 × 16 + 33 = 89, and the struct totals 153 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_InfrastructureInfo
    {
        /// BOOL
        public int DHCP;

        /// int
        public int SecurityType;

        /// int[4]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] IpAddress;

        /// int[4]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] SubnetMask;

        /// int[4]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] DefaultGateway;

        /// BYTE[33]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
        public byte[] Ssid;

        /// BYTE[64]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] PassKey;
    }

    /// <summary>
    /// SerialNo is unsigned natively but declared as a C# int of the same width, so values of 2^31
    /// or more read back as negative. An unchecked cast to uint recovers them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_InstInfo
    {
        /// unsigned int
        public int SerialNo;

        /// BYTE[32]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] InstrumentName;
    }

    /// <summary>
    /// Eight four-byte fields then a 32-byte name, 64 bytes in all. The fields marked unsigned
    /// follow the same negative-read rule as CMMISDK_InstInfo.SerialNo.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_InstrumentInfo
    {
        /// unsigned int
        public int DataSize;

        /// int
        public int WaveLengthStart;

        /// int
        public int WaveLengthEnd;

        /// int
        public int WaveLengthPitch;

        /// unsigned int
        public int SerialNo;

        /// unsigned int
        public int VersionMajor;

        /// unsigned int
        public int VersionMinor;

        /// unsigned int
        public int VersionFree;

        /// BYTE[32]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] InstrumentName;
    }

    /// <summary>
    /// Repeats the CMMISDK_InstrumentInfo fields in the same order, inserts VariationCode before
    /// the name and appends two more 32-byte buffers, for 9 × 4 + 3 × 32 = 132 bytes.
    /// InstrumentName therefore sits at offset 36 here rather than 32, so the two structs cannot be
    /// read over the same memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_InstrumentInfoEx
    {
        /// unsigned int
        public int DataSize;

        /// int
        public int WaveLengthStart;

        /// int
        public int WaveLengthEnd;

        /// int
        public int WaveLengthPitch;

        /// unsigned int
        public int SerialNo;

        /// unsigned int
        public int VersionMajor;

        /// unsigned int
        public int VersionMinor;

        /// unsigned int
        public int VersionFree;

        /// unsigned int
        public int VariationCode;

        /// BYTE[32]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] InstrumentName;

        /// BYTE[32]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] ProductCode;

        /// BYTE[32]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] CustomCode;
    }

    /// <summary>
    /// Same leading layout as CMMISDK_Image, then a 32-byte name (Define.SIZE_JOBIMAGE_NAME) after
    /// the pixel array at offset 614,408, for 614,440 bytes total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_JobImage
    {
        /// int
        public int width;

        /// int
        public int height;

        /// int[153600]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 153600)]
        public int[] data;

        /// BYTE[32]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
    }

    /// <summary>
    /// Two ints then a Define.SIZE_JOB_NAME (32) byte name, 40 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_JobInfo
    {
        /// int
        public int step_count;

        /// int
        public int step_loop;

        /// BYTE[32]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] name;
    }

    /// <summary>
    /// Eleven ints, four BOOL ints, then a 64-byte name (Define.SIZE_DATANAME) and a 128-byte
    /// comment (Define.SIZE_JOB_COMMENT): 15 × 4 + 192 = 252 bytes. The BOOL fields follow the
    /// zero/nonzero rule given for CMMISDK_InfrastructureInfo.DHCP.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_JobStepOperation
    {
        /// int
        public int image_num;

        /// int
        public int meas_type;

        /// int
        public int meas_mode;

        /// int
        public int meas_area;

        /// int
        public int meas_angle;

        /// int
        public int meas_ldirection;

        /// int
        public int meas_scie;

        /// int
        public int meas_uv;

        /// int
        public int auto_ave_times;

        /// int
        public int manu_ave_times;

        /// int
        public int relation_target;

        /// BOOL
        public int enable_meas;

        /// BOOL
        public int enable_prev;

        /// BOOL
        public int enable_next;

        /// BOOL
        public int enable_end;

        /// BYTE[64]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] name;

        /// BYTE[128]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] comment;
    }

    /// <summary>
    /// Five ints, a seven-int index array (Define.SIZE_JOB_INDEX), then four BOOL ints: (5 + 7 + 4)
    /// × 4 = 64 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_JobStepResult
    {
        /// int
        public int meas_scie;

        /// int
        public int obs1;

        /// int
        public int obs2;

        /// int
        public int ill1;

        /// int
        public int ill2;

        /// int[7]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public int[] index;

        /// BOOL
        public int enable_meas;

        /// BOOL
        public int enable_prev;

        /// BOOL
        public int enable_next;

        /// BOOL
        public int enable_end;
    }

    /// <summary>
    /// Two ints then a Define.SIZE_DATE (6) int array, 32 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_LicenseInfo
    {
        /// int
        public int interval_warning;

        /// int
        public int interval_limit;

        /// int[6]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;
    }

    /// <summary>
    /// Two 200-byte buffers back to back, 400 bytes. Value always starts at offset 200, however
    /// long the text in key is.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_OfflineMap
    {
        /// BYTE[200]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public byte[] key;

        /// BYTE[200]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public byte[] value;
    }

    /// <summary>
    /// Three doubles, Define.SIZE_PARAMETRIC_COEF, 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_ParametricCoef
    {
        /// double[3]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] coef;
    }

    /// <summary>
    /// A Define.SIZE_PORTNAME (32) byte buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_Port
    {
        /// BYTE[32]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] port_name;
    }

    /// <summary>
    /// The six-int date comes first, then eleven ints and a 64-byte name: 24 + 44 + 64 = 132 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_SampleProperty
    {
        /// int[6]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;

        /// int
        public int meas_type;

        /// int
        public int meas_mode;

        /// int
        public int meas_area;

        /// int
        public int meas_angle;

        /// int
        public int meas_ldirection;

        /// int
        public int meas_scie;

        /// int
        public int meas_uv;

        /// int
        public int warning;

        /// int
        public int diagnosis;

        /// int
        public int data_attr;

        /// int
        public int relation_target;

        /// BYTE[64]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] name;
    }

    /// <summary>
    /// Keeps the CMMISDK_SampleProperty fields in the same order up to relation_target. It then
    /// adds seven ints and the job and uuid buffers before name, moving name from offset 68 to 68 +
    /// 28 + 32 + 16 + 16 = 160 (224 bytes total). The two structs cannot be read over one buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_SamplePropertyAll
    {
        /// int[6]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;

        /// int
        public int meas_type;

        /// int
        public int meas_mode;

        /// int
        public int meas_area;

        /// int
        public int meas_angle;

        /// int
        public int meas_ldirection;

        /// int
        public int meas_scie;

        /// int
        public int meas_uv;

        /// int
        public int warning;

        /// int
        public int diagnosis;

        /// int
        public int data_attr;

        /// int
        public int relation_target;

        /// int
        public int trace_attr;

        /// int
        public int trace_cal;

        /// int
        public int trace_cal_table;

        /// int
        public int trace_gcal_table;

        /// int
        public int trace_uv_table;

        /// int
        public int trace_diag_table;

        /// int
        public int job_stepnum;

        /// BYTE[32]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] job_name;

        /// BYTE[16]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] job_uuid;

        /// BYTE[16]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] uuid;

        /// BYTE[64]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] name;
    }

    /// <summary>
    /// A size int followed by Define.SIZE_TARGET (2600) ints, 10,404 bytes. The whole array is
    /// copied on every marshal whatever size holds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_SavedTargetList
    {
        /// int
        public int size;

        /// int[2600]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2600)]
        public int[] list;
    }

    /// <summary>
    /// Three byte buffers sized by Define.SIZE_MEMO_DATE, SIZE_MEMO_PLACE and SIZE_MEMO_MESSAGE, 8
    /// + 8 + 64 = 80 bytes. The date here is raw bytes, unlike the int[6] date fields elsewhere.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_SupportMemo
    {
        /// BYTE[8]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] date;

        /// BYTE[8]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] place;

        /// BYTE[64]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] memo;
    }

    /// <summary>
    /// Date (6 ints) and group_list (5 ints) come first, then eleven ints and a 64-byte name: 24 +
    /// 20 + 44 + 64 = 152 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_TargetProperty
    {
        /// int[6]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;

        /// int[5]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public int[] group_list;

        /// int
        public int meas_type;

        /// int
        public int meas_mode;

        /// int
        public int meas_area;

        /// int
        public int meas_angle;

        /// int
        public int meas_ldirection;

        /// int
        public int meas_scie;

        /// int
        public int meas_uv;

        /// int
        public int warning_level;

        /// int
        public int warning;

        /// int
        public int diagnosis;

        /// int
        public int data_attr;

        /// BYTE[64]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] name;
    }

    /// <summary>
    /// Same prefix as CMMISDK_TargetProperty through data_attr, then six trace ints and a 16-byte
    /// uuid before name. Name therefore sits at 88 + 24 + 16 = 128 instead of 88, and the total is
    /// 192 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_TargetPropertyAll
    {
        /// int[6]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;

        /// int[5]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public int[] group_list;

        /// int
        public int meas_type;

        /// int
        public int meas_mode;

        /// int
        public int meas_area;

        /// int
        public int meas_angle;

        /// int
        public int meas_ldirection;

        /// int
        public int meas_scie;

        /// int
        public int meas_uv;

        /// int
        public int warning_level;

        /// int
        public int warning;

        /// int
        public int diagnosis;

        /// int
        public int data_attr;

        /// int
        public int trace_attr;

        /// int
        public int trace_cal;

        /// int
        public int trace_cal_table;

        /// int
        public int trace_gcal_table;

        /// int
        public int trace_uv_table;

        /// int
        public int trace_diag_table;

        /// BYTE[16]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] uuid;

        /// BYTE[64]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] name;
    }

    /// <summary>
    /// Alternates BOOL enable flags with int limits, 16 bytes; each flag and its value are separate
    /// fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_ToleranceData
    {
        /// BOOL
        public int upper_enable;

        /// int
        public int upper_value;

        /// BOOL
        public int lower_enable;

        /// int
        public int lower_value;
    }

    /// <summary>
    /// Fourteen ints, Define.SIZE_TOLERANCE, 56 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_ToleranceList
    {
        /// int[14]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public int[] selected;
    }

    /// <summary>
    /// The date and two ints come first, then four 39-int arrays (Define.SIZE_DATA). The floats are
    /// four-byte single precision, giving 24 + 8 + 4 × 156 + 8 + 8 = 672 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_TraceabilityCalCount
    {
        /// int[6]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;

        /// int
        public int meas_type;

        /// int
        public int meas_area;

        /// int[39]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public int[] count_smp;

        /// int[39]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public int[] count_ref;

        /// int[39]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public int[] count_smp_2nd;

        /// int[39]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public int[] count_ref_2nd;

        /// float
        public float temperature;

        /// float
        public float humidity;

        /// int
        public int uvfilter;

        /// int
        public int target_mask;
    }

    /// <summary>
    /// Mixes BOOL ints and floats, all four bytes wide, 24 bytes in all, so Pack = 1 changes
    /// nothing in this layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_TraceabilityDiagnosis
    {
        /// BOOL
        public int enable;

        /// float
        public float gapWavelength;

        /// float
        public float temperature;

        /// int
        public int meas_area;

        /// BOOL
        public int enable_ref;

        /// float
        public float gapWavelength_ref;
    }

    /// <summary>
    /// The enable fields are unsigned char natively and are declared here as one-byte fields. With
    /// Pack = 1 every later prop field follows them without padding, so
    /// marshalling depends on this declaration matching what the native side expects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_TraceabilityForMeas
    {
        /// unsigned char
        public byte enableWhiteCal;

        /// unsigned char
        public byte enableGlossCal;

        /// unsigned char
        public byte enableUserCal;

        /// unsigned char
        public byte enableUvAdjust;

        /// unsigned char
        public byte enableWaveDiag;

        /// CMMISDK_TraceabilityProp
        public CMMISDK_TraceabilityProp propWhiteCal;

        /// CMMISDK_TraceabilityProp
        public CMMISDK_TraceabilityProp propGlossCal;

        /// CMMISDK_TraceabilityProp
        public CMMISDK_TraceabilityProp propUserCal;

        /// CMMISDK_TraceabilityProp
        public CMMISDK_TraceabilityProp propUvAdjust;

        /// CMMISDK_TraceabilityProp
        public CMMISDK_TraceabilityProp propWaveDiag;
    }

    /// <summary>
    /// Each instance occupies 6 × 4 + 16 = 40 bytes. CMMISDK_TraceabilityForMeas embeds five of
    /// them inline after its five one-byte flags, for 205 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_TraceabilityProp
    {
        /// int[6]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;

        /// BYTE[16]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] uuid;
    }

    /// <summary>
    /// Two ints then 14 doubles, 8 + 112 = 120 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_TraceabilityUvAdjust
    {
        /// int
        public int area;

        /// int
        public int cond;

        /// double[14]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public double[] param;
    }

    /// <summary>
    /// One Define.SIZE_USERCAL_ID (16) byte buffer; the layout fixes no text form, so copy it byte
    /// for byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_UserCalId
    {
        /// BYTE[16]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] id;
    }

    /// <summary>
    /// Two 200-byte buffers (Define.SIZE_USER_EQUATION) then two 16-byte buffers
    /// (Define.SIZE_USER_NAME), 432 bytes. Declaration order decides where each buffer lands.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_UserEquation
    {
        /// BYTE[200]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public byte[] formula;

        /// BYTE[200]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public byte[] user_class;

        /// BYTE[16]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] name;

        /// BYTE[16]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] class_name;
    }

    /// <summary>
    /// 85 doubles (Define.SIZE_USER_ILLUMINANT, 680 bytes) followed by a 16-byte name
    /// (Define.SIZE_USER_ILL_NAME), 696 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_UserIlluminant
    {
        /// double[85]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 85)]
        public double[] data;

        /// BYTE[16]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] name;
    }

    /// <summary>
    /// Sixteen raw bytes, Define.SIZE_UUID, the same width as the uuid fields embedded in the
    /// property and traceability structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_Uuid
    {
        /// BYTE[16]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] uuid;
    }

    /// <summary>
    /// Two 39-double arrays (Define.SIZE_DATA), a 7-double array (Define.SIZE_GG_PARAM) and a
    /// six-int date: 312 + 312 + 56 + 24 = 704 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_UvAdjustCoef
    {
        /// double[39]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public double[] coefficient;

        /// double[39]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public double[] correction;

        /// double[7]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public double[] param;

        /// int[6]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] date;
    }

    /// <summary>
    /// A count then two 5-double arrays (Define.SIZE_GG), 4 + 40 + 40 = 84 bytes. The arrays are
    /// five long whatever count holds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_UvAdjustGG
    {
        /// int
        public int count;

        /// double[5]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public double[] WI;

        /// double[5]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public double[] Tint;
    }

    /// <summary>
    /// Two doubles, 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_UvAdjustIndex
    {
        /// double
        public double value;

        /// double
        public double tolerance;
    }

    /// <summary>
    /// Three unsigned values in four-byte int fields, 12 bytes. Large values read as negative, as
    /// described for CMMISDK_InstInfo.SerialNo.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct CMMISDK_Version
    {
        /// unsigned int
        public int major;

        /// unsigned int
        public int minor;

        /// unsigned int
        public int free;
    }

    /// <summary>
    /// Internal, so these constants are visible only inside this assembly while the structs are
    /// public. The struct SizeConst values are literals, so changing a constant here resizes no
    /// struct field; the two must be kept equal by hand.
    /// </summary>
    internal static class Define
    {
        /// <summary>
        /// Each DISPTYPE value is a distinct single bit from 0x1 to 0x800, so several can be OR-ed
        /// into one int and tested with &amp;. For example, 0x00000081 holds DISPTYPE_ABS and
        /// DISPTYPE_PASS_FAIL.
        /// </summary>
        public const int DISPTYPE_ABS = 0x00000001;
        public const int DISPTYPE_DIF = 0x00000002;
        public const int DISPTYPE_ABSDIF = 0x00000004;
        public const int DISPTYPE_CUSTOM = 0x00000008;
        public const int DISPTYPE_GRAPH_ABS = 0x00000010;
        public const int DISPTYPE_GRAPH_DIF = 0x00000020;
        public const int DISPTYPE_GRAPH_REF = 0x00000040;
        public const int DISPTYPE_PASS_FAIL = 0x00000080;
        public const int DISPTYPE_MI = 0x00000100;
        public const int DISPTYPE_GRAPH_LINE = 0x00000200;
        public const int DISPTYPE_AUDI2000_EC = 0x00000400;
        public const int DISPTYPE_AUDI2000_EP = 0x00000800;
        /// <summary>
        /// Lengths of fixed buffers and arrays. For instance, SIZE_INSTRUMENT_NAME matches the
        /// 32-byte InstrumentName buffers above.
        /// </summary>
        public const int SIZE_PORTNAME = 32;
        public const int SIZE_INSTRUMENT_NAME = 32;
        public const int SIZE_DATA = 39;
        public const int SIZE_USERCAL_ID = 16;
        public const int SIZE_GG = 5;
        public const int SIZE_GG_PARAM = 7;
        public const int SIZE_USER_ILLUMINANT = 85;
        public const int SIZE_USER_ILL_NAME = 16;
        public const int SIZE_USER_EQUATION = 200;
        public const int SIZE_USER_NAME = 16;
        public const int SIZE_TARGET = 2600;
        public const int SIZE_TOLERANCE = 14;
        public const int SIZE_DATE = 6;
        public const int SIZE_GROUP = 5;
        public const int SIZE_GROUP_ALL = 50;
        public const int SIZE_DATANAME = 64;
        public const int SIZE_PARAMETRIC_COEF = 3;
        public const int SIZE_GROUP_NAME = 32;
        public const int SIZE_ADMIN_PASS = 8;
        public const int SIZE_JOB_NAME = 32;
        public const int SIZE_JOB_COMMENT = 128;
        public const int SIZE_JOB_INDEX = 7;
        public const int SIZE_JOBIMAGE_NAME = 32;
        /// <summary>
        /// Both are constant expressions folded at compile time to 153,600 and 307,200. They count
        /// array elements, which are four-byte ints in the image structs, not bytes.
        /// </summary>
        public const int SIZE_IMAGEDATA = (320 * 240 * 2);
        public const int SIZE_IMAGE_FINDER = (640*480);
       
        /// <summary>
        /// The KmWr values are single bits too: 0x1 through 0x4000, then 0x10000 through 0x100000,
        /// then 0x40000000. Bit 15, bits 21 to 29 and the sign bit are not assigned here. A word
        /// such as 0x00000022 tests nonzero against KmWrCalibration and KmWrOutOfColorRange.
        /// </summary>
        public const int KmWrBattery = (0x00000001);
        public const int KmWrCalibration = (0x00000002);
        public const int KmWrPreAnnualCalibraton = (0x00000004);
        public const int KmWrAnnualCalibraton = (0x00000008);
        public const int KmWrLampForColor = (0x00000010);
        public const int KmWrOutOfColorRange = (0x00000020);
        public const int KmWrOutOfGlossRange = (0x00000040);
        public const int KmWrLampForGloss = (0x00000080);
        public const int KmWrPreWavelengthCorrection = (0x00000100);
        public const int KmWrWavelengthCorrection = (0x00000200);
        public const int KmWrLampForDiagnosis = (0x00000400);
        public const int KmWrInsufficientLampForDiagnosis = (0x00000800);
        public const int KmWrOutOfTemperatureRangeForDiagnosis = (0x00001000);
        public const int KmWrOutOfCorrectionRangeForDiagnosis = (0x00002000);
        public const int KmWrOutOfCorrectionForDiagnosis = (0x00004000);
        public const int KmWrPointerPos = (0x00010000);
        public const int KmWrTemperature = (0x00020000);
        public const int KmWrEnvironment = (0x00040000);
        public const int KmWrMeasTemperature = (0x00080000);
        public const int KmWrMeasHumidity = (0x00100000);
        public const int KmWrSystem = (0x40000000);
        /// <summary>
        /// The 16-byte length used by every uuid and job_uuid field above.
        /// </summary>
        public const int SIZE_UUID = 16;

        public const int SIZE_MEMO_DATE = 8;

        public const int SIZE_MEMO_PLACE = 8;

        public const int SIZE_MEMO_MESSAGE = 64;

        public const int SIZE_COUNT = 40;

        public const int SIZE_ERROR_LOG = 500;

        public const int SIZE_CAPABILITY = 100;

        public const int SIZE_IP = 4;

        public const int SIZE_PSK = 64;

        public const int SIZE_SSID = 33;

        public const int SIZE_BT_ADDR = 13;

        public const int SIZE_BT_PIN = 9;

        public const int SIZE_GG_DATA = 2;

        public const int SIZE_CAMERA_ID = 24;

       
    }

    #region enum
    /// <summary>
    /// Selects which zero calibration CMMISDK_GetZeroCalibrationDate reports.
    /// </summary>
    public enum _CMMISDK_CalbSelect
    {
        /// <summary>
        /// Zero, so default(_CMMISDK_CalbSelect) and any unset field of this type equal
        /// CALBSELECT_NORMAL.
        /// </summary>
        CALBSELECT_NORMAL = 0,
    }
    /// <summary>
    /// Several families of names reuse the same numbers; CALTYPE_MAV, CALTYPE_MAV_SCI and
    /// CALTYPE_L_ANGLE_M15 are all 0. ToString or Enum.GetName on a value may therefore return any
    /// name with that value, and a switch cannot list two names sharing a value as separate cases.
    /// Compare by number and track which family a value belongs to.
    /// </summary>
    public enum _CMMISDK_CalDataType
    {
        CALTYPE_MAV = 0,
        CALTYPE_SAV = 1,
        CALTYPE_LAV = 2,
        CALTYPE_MAV_SCI = 0,
        CALTYPE_MAV_SCE = 1,
        CALTYPE_SAV_SCI = 2,
        CALTYPE_SAV_SCE = 3,
        /// <summary>
        /// The angle names run 0 to 11, six left then six right in the same order, so each right
        /// value is its left value plus 6. For example, CALTYPE_L_ANGLE_45 is 3 and
        /// CALTYPE_R_ANGLE_45 is 9.
        /// </summary>
        CALTYPE_L_ANGLE_M15 = 0,
        CALTYPE_L_ANGLE_15 = 1,
        CALTYPE_L_ANGLE_25 = 2,
        CALTYPE_L_ANGLE_45 = 3,
        CALTYPE_L_ANGLE_75 = 4,
        CALTYPE_L_ANGLE_110 = 5,
        CALTYPE_R_ANGLE_M15 = 6,
        CALTYPE_R_ANGLE_15 = 7,
        CALTYPE_R_ANGLE_25 = 8,
        CALTYPE_R_ANGLE_45 = 9,
        CALTYPE_R_ANGLE_75 = 10,
        CALTYPE_R_ANGLE_110 = 11,
        /// <summary>
        /// These continue the SCI/SCE family, so with CALTYPE_MAV_SCI through CALTYPE_SAV_SCE its
        /// values run 0 to 8 with no gaps, ending at CALTYPE_TRA.
        /// </summary>
        CALTYPE_LAV_SCI = 4,
        CALTYPE_LAV_SCE = 5,
        CALTYPE_LMAV_SCI = 6,
        CALTYPE_LMAV_SCE = 7,
        CALTYPE_TRA = 8,
    }
    /// <summary>
    /// Values run 0 to 5 with no gaps. A cast from int accepts any number, so check with
    /// Enum.IsDefined when a value arrives from native code.
    /// </summary>
    public enum _CMMISDK_CalStatus
    {
        StatusZero = 0,
        StatusWhite = 1,
        StatusGloss = 2,
        StatusMeasure = 3,
        StatusMeasureWrn = 4,
        StatusUser = 5,
    }
    /// <summary>
    /// Three codes, 0 to 2; the same unchecked-cast rule as _CMMISDK_CalStatus applies.
    /// </summary>
    public enum _CMMISDK_CapabilityType
    {
        CAPTYPE_LIST_SINGLE = 0,
        CAPTYPE_LIST_MULTI = 1,
        CAPTYPE_VALUE = 2,
    }
    public enum _CMMISDK_ColorSpace
    {
        COLOR_LAB = 0,
        COLOR_LCH = 1,
        COLOR_HLAB = 2,
        COLOR_YXY = 3,
        COLOR_XYZ = 4,
        COLOR_MUNSELL_C = 5,
    }
    /// <summary>
    /// UVADJ_NONE is -1, outside the 0 to 5 run of the other codes. A range check such as value
    /// &gt;= UVADJ_PROFILE rejects it, and code using these values as indexes must handle it first.
    /// </summary>
    public enum _CMMISDK_CondUvAdjust
    {
        UVADJ_PROFILE = 0,
        UVADJ_WI = 1,
        UVADJ_TINT = 2,
        UVADJ_WITINT = 3,
        UVADJ_BRIGHTNESS = 4,
        UVADJ_GG = 5,
        UVADJ_NONE = -1,
    }
    #endregion
}
