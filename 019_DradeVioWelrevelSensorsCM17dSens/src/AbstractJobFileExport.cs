/*
 * Builds a fixed-layout binary job file from a job's header data, steps, images and measurement
 * targets, and leaves the model-specific step and target fields to subclasses through four
 * abstract hooks. ExportJobFile checks its inputs and then calls CreateOutputData, which fills the
 * header, image, step and target fields of this instance in that order; SaveJobFile then streams
 * those fields with a BinaryWriter as header, steps, images and targets. Text becomes zero-padded
 * ASCII byte arrays, bitmaps become packed integers, and each target gets two tolerance blocks.
 * Each block is seeded from a per-instance default template and then overwritten from the target's
 * enabled tolerances, scaled to integers by the static storing-info tables. The built records stay
 * in instance fields between building and saving, so one instance serves one export at a time.
 */
using MethodDecorator.Fody.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using Prism.Logging;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// ジョブファイルエクスポート抽象クラス
    /// </summary>
    public abstract class AbstractJobFileExport
    {
        /// <summary>パラメトリック係数必要値（デフォルト）</summary>
        protected const float DEFAULT_PARAMETRIC_VALUE = 1.0F;

        #region ToleranceInfo関連値

        /// <summary>許容差判定無効（デフォルト）</summary>
        protected const byte DEFAULT_TOLERANCE_ENABLE = 0x00;

        /// <summary>上限許容差（デフォルト）（－self）</summary>
        protected const short DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE = +100;

        /// <summary>下限許容差（デフォルト）（－self）</summary>
        protected const short DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE = -100;

        /// <summary>Norm上限許容差（デフォルト）(self)</summary>
        protected const short DEFAULT_NORM_UPPER_TOLERANCE_VALUE = +100;

        /// <summary>Norm下限許容差（デフォルト）(self)</summary>
        protected const short DEFAULT_NORM_LOWER_TOLERANCE_VALUE = 0;

        #endregion

        /// <summary>許容差格納情報クラス</summary>
        private struct TOLERANCE_STORING_INFO
        {
            /// <summary>
            /// Names the list item whose tolerance is looked up for one slot. A table's entry order
            /// is its slot order: SetTargetTolerance writes the entry at position i into element i
            /// of the matching file array. Reordering, inserting or removing an entry therefore
            /// moves values into other slots of the written file, and a table longer than its array
            /// would index past the array's end.
            /// </summary>
            public ListItemCode code;
            /// <summary>
            /// Scale factor applied before the tolerance is stored as a short integer.
            /// TryGetUpperLowerTolerance multiplies the tolerance by it and casts, so a Lab_L
            /// tolerance of 1.5 with factor 100 is written as 150, and an xy_x tolerance of 0.0035
            /// with factor 10000 is written as 35.
            /// </summary>
            public int timesValue;
        }

        /// <summary>機器のセンサ情報</summary>
        private SensorInfo _instrumentSensorInfo;

        /// <summary>FILE_JOBINFO_HEADERクラス</summary>
        private JobFileFormat.FILE_JOBINFO_HEADER _fileHeader;

        /// <summary>FILE_JOBINFO_STEPクラスリスト</summary>
        private List<JobFileFormat.FILE_JOBINFO_STEP> _fileStepList;

        /// <summary>FILE_JOBINFO_IMAGEクラスリスト</summary>
        private List<JobFileFormat.FILE_JOBINFO_IMAGE> _fileImageList;

        /// <summary>FILE_JOB_TARGETクラスリスト</summary>
        private List<JobFileFormat.FILE_JOB_TARGET> _fileTargetList;

        /// <summary>tolerance 初期化用</summary>
        private readonly JobFileFormat.FILE_JOB_TOLERANCE_INFO DEFAULT_TOLERANCE_VALUE;

        /// <summary>V100Ill1　許容差格納情報配列</summary>
        private static readonly List<TOLERANCE_STORING_INFO> TOLERANCE_V100Ill1_INFOS = new List<TOLERANCE_STORING_INFO>
                                                                                        {
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Lab_L, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Lab_a, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Lab_b, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.LCh_C, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.LCh_h, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.LabHunter_L, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.LabHunter_a, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.LabHunter_b, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.XYZ_X, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.XYZ_Y, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.XYZ_Z, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.xy_x, timesValue = 10000},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.xy_y, timesValue = 10000},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_E1976, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.CMC_lc, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_E94, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_E00, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_EHunter, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.MI_DIN, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.YI_DIN_6167_C, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.WI_ASTM_E313_73, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.WI_CIE1982, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Tint_CIE, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.YI_ASTM_D1925, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.YI_ASTM_E313_73, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Brightness_ISO_2470, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_E99, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_GreyScale, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_StainTest_2_C, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_GreyScale_2_D65, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_StainTest_10_D65, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Opacity_ISO_2471, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_StainTest_Rating_2_C, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.WI_BERGER, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Munsell_C_Hue, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Munsell_C_Value, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Munsell_C_Chroma, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_E1994_Special, timesValue = 100}
                                                                                        };

        /// <summary>V100Ill2　許容差格納情報配列</summary>
        private static readonly List<TOLERANCE_STORING_INFO> TOLERANCE_V100Ill2_INFOS = new List<TOLERANCE_STORING_INFO>
                                                                                        {
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Lab_L, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Lab_a, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Lab_b, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.LCh_C, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.LCh_h, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.LabHunter_L, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.LabHunter_a, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.LabHunter_b, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.XYZ_X, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.XYZ_Y, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.XYZ_Z, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.xy_x, timesValue = 10000},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.xy_y, timesValue = 10000},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_E1976, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.CMC_lc, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_E94, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_E00, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_EHunter, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.WI_ASTM_E313_73, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.WI_CIE1982, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Tint_CIE, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.YI_ASTM_D1925, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.YI_ASTM_E313_73, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Brightness_ISO_2470, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_E99, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_GreyScale, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_StainTest_2_C, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_GreyScale_2_D65, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_StainTest_10_D65, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Opacity_ISO_2471, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_StainTest_Rating_2_C, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.WI_BERGER, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Munsell_C_Hue, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Munsell_C_Value, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Munsell_C_Chroma, timesValue = 100},
                                                                                            new TOLERANCE_STORING_INFO {code = ListItemCode.Delta_E1994_Special, timesValue = 100}
                                                                                        };

        /// <summary>Ganz　許容差格納情報配列</summary>
        private static readonly List<TOLERANCE_STORING_INFO> TOLERANCE_GANZ_INFOS = new List<TOLERANCE_STORING_INFO>
                                                                                    {
                                                                                        new TOLERANCE_STORING_INFO {code = ListItemCode.WI_Ganz, timesValue = 100},
                                                                                        new TOLERANCE_STORING_INFO {code = ListItemCode.Tint_Ganz, timesValue = 100}
                                                                                    };

        /// <summary>K/S Strength　許容差格納情報配列</summary>
        private static readonly List<TOLERANCE_STORING_INFO> TOLERANCE_KSSTRENGTH_INFOS = new List<TOLERANCE_STORING_INFO>
                                                                                          {
                                                                                              new TOLERANCE_STORING_INFO {code = ListItemCode.KS_Strength_E_2_C, timesValue = 100},
                                                                                              new TOLERANCE_STORING_INFO {code = ListItemCode.KS_Strength_Max_Abs, timesValue = 100},
                                                                                              new TOLERANCE_STORING_INFO {code = ListItemCode.KS_Strength_Apparent, timesValue = 100}
                                                                                          };

        /// <summary>Stain Test　許容差格納情報配列</summary>
        private static readonly List<TOLERANCE_STORING_INFO> TOLERANCE_STAINTEST_INFOS = new List<TOLERANCE_STORING_INFO>
                                                                                         {
                                                                                             new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_StainTest_2_C, timesValue = 100}
                                                                                         };

        /// <summary>FCM2　許容差格納情報配列</summary>
        private static readonly List<TOLERANCE_STORING_INFO> TOLERANCE_FCM2_INFOS = new List<TOLERANCE_STORING_INFO>
                                                                                    {
                                                                                        new TOLERANCE_STORING_INFO {code = ListItemCode.FMC2, timesValue = 100},
                                                                                        new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_FMC2_L, timesValue = 100},
                                                                                        new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_FMC2_Crg, timesValue = 100},
                                                                                        new TOLERANCE_STORING_INFO {code = ListItemCode.Diff_FMC2_Cyb, timesValue = 100}
                                                                                    };

        /// <summary>
        /// ジョブファイルを出力
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="info">機器のセンサ情報</param>
        /// <param name="jobInfo">ジョブ情報</param>
        /// <param name="isProtectedTarget">ターゲットデータの修正有無</param>
        /// <param name="userIlluminantCollection">ユーザー照明データコレクション</param>
        /// <param name="sensorUserIlluminantData">センサに保存されているユーザー照明情報</param>
        public void ExportJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // The concrete SensorInfo type is required because later steps read its Variation and
            // its wavelength range, pitch and size. Null, or any other ISensorInfo implementation,
            // gives null here and stops the export before anything is built.
            _instrumentSensorInfo = info as SensorInfo;
            if (_instrumentSensorInfo == null)
            {
                // Raised before any field is touched, so the header and lists left by a previous
                // export on this instance remain as they were.
                throw new WelrevelApplicationException(Resources.ERROR_INVALID_RESULT, "");
            }

            // Only null or empty is rejected here. Whether the path is usable is decided by
            // File.Create in SaveJobFile, whose ArgumentException or IOException is turned into
            // the same exception type, this time carrying the path.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new WelrevelApplicationException(Resources.ERROR_INVALID_RESULT, "");
            }

            // Building finishes before the file is opened. An exception thrown while building,
            // such as a missing trait index, a wrong custom item count or an unknown color space,
            // therefore leaves any existing file at filePath untouched, and that exception does
            // not carry the path.
            CreateOutputData(in jobInfo, isProtectedTarget, userIlluminantCollection, sensorUserIlluminantData);
            // Writes exactly what CreateOutputData just stored in the instance fields. The two
            // calls are linked only through that shared state, so building must run first.
            SaveJobFile(filePath);
        }

        /// <summary>
        /// バイト配列に変換
        /// </summary>
        /// <param name="str">元の文字列</param>
        /// <param name="size">バイト配列のサイズ</param>
        /// <returns>変換後のバイト配列</returns>
        protected byte[] ConvertByteArray(string str, int size)
        {

            // The result length is always size, whatever the length of str, so every text field in
            // the file has a fixed width.
            var ret = new byte[size];
            // ASCII encoding turns each character outside the 7-bit range into a question-mark
            // byte, so such characters in names and comments cannot be recovered from the file. A
            // null string is treated as empty and yields an all-zero array.
            var tmp = Encoding.ASCII.GetBytes(str ?? String.Empty);

            // Copies the encoded bytes and zero-fills the rest. Example: "AB" with size 5 gives
            // 0x41 0x42 0x00 0x00 0x00. A string of size bytes or longer is cut at size with no
            // trailing zero, so callers that pass a length of SIZE_... + 1 get a trailing zero
            // only when the text fits in the smaller length.
            for (var i = 0; i < ret.Length; i++)
            {
                if (i < tmp.Length)
                {
                    ret[i] = tmp[i];
                }
                else
                {
                    ret[i] = 0x00;
                }
            }

            return ret;
        }

        /// <summary>
        /// センサ情報を参照して、パース情報クラスの初期化する。
        /// </summary>
        protected AbstractJobFileExport()
        {
            // CreateOutputData clears these lists at the start of each export, so entries from an
            // earlier ExportJobFile call on the same instance are not written again.
            _fileStepList = new List<JobFileFormat.FILE_JOBINFO_STEP>();
            // These lists are created once per instance and reused by every export. Between
            // CreateOutputData and SaveJobFile they hold the records of the current call only.
            _fileImageList = new List<JobFileFormat.FILE_JOBINFO_IMAGE>();
            // Target records enter this list only through AddTargetList, one for each distinct
            // target number, and the list's final count becomes the header's targetCount.
            _fileTargetList = new List<JobFileFormat.FILE_JOB_TARGET>();
            // デフォルト許容差初期化用
            DEFAULT_TOLERANCE_VALUE = new JobFileFormat.FILE_JOB_TOLERANCE_INFO
            {
                toleranceDataV100Ill1 = new[] {
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE }
                        },
                toleranceDataV100Ill2 = new[] {
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_NORM_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE }
                        },
                toleranceDataGanzIll1 = new[] {
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE }
                        },
                toleranceDataGanzIll2 = new[] {
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE }
                        },
                toleranceDataKsStrengthIll1 = new[] {
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE }
                        },
                toleranceDataKsStrengthIll2 = new[] {
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE }
                        },
                toleranceDataStainTestIll1 = new[] {
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE }
                        },
                toleranceDataStainTestIll2 = new[] {
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE }
                        },
                toleranceDataFCM2Ill1 = new[] {
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE }
                        },
                toleranceDataFCM2Ill2 = new[] {
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_NORM_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE },
                            new JobFileFormat.FILE_JOB_TOLERANCE_DATA { upperEnable = DEFAULT_TOLERANCE_ENABLE, upperValue = DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE, lowerEnable = DEFAULT_TOLERANCE_ENABLE, lowerValue = DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE }
                        },
                parametricCMC_l = DEFAULT_PARAMETRIC_VALUE,
                parametricCMC_c = DEFAULT_PARAMETRIC_VALUE,
                parametricDE94_l = DEFAULT_PARAMETRIC_VALUE,
                parametricDE94_c = DEFAULT_PARAMETRIC_VALUE,
                parametricDE94_h = DEFAULT_PARAMETRIC_VALUE,
                parametricDE00_l = DEFAULT_PARAMETRIC_VALUE,
                parametricDE00_c = DEFAULT_PARAMETRIC_VALUE,
                parametricDE00_h = DEFAULT_PARAMETRIC_VALUE,
                parametricDE94Sp_l = DEFAULT_PARAMETRIC_VALUE,
                parametricDE94Sp_c = DEFAULT_PARAMETRIC_VALUE,
                parametricDE94Sp_h = DEFAULT_PARAMETRIC_VALUE
            };
        }

        #region 共通処理

        /// <summary>
        /// ジョブファイル作成
        /// </summary>
        /// <param name="jobInfo">ジョブ情報</param>
        /// <param name="isProtectedTarget">ターゲットデータの修正有無</param>
        /// <param name="userIlluminantCollection">ユーザー照明データコレクション</param>
        /// <param name="sensorUserIlluminantData">センサに保存されているユーザー照明情報</param>
        private void CreateOutputData(in JobInfo jobInfo, bool isProtectedTarget, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // The header needs no clearing here, because CreateJobFileHeader resets it to default
            // before filling it.
            _fileStepList.Clear();
            _fileImageList.Clear();
            _fileTargetList.Clear();

            // The header is built first. Its targetCount is set to zero there and corrected only
            // at the end of this method, after the step pass has found the targets.
            CreateJobFileHeader(in jobInfo, isProtectedTarget);

            // Image records are built in the job's list order and are not sorted by image number.
            var imageList = jobInfo.ImageList;
            CreateJobFileImageList(in imageList);

            var stepList = jobInfo.StepList;
            // The step pass also collects the targets, so _fileTargetList is complete only after
            // this call returns.
            CreateJobFileStepList(in stepList, userIlluminantCollection, sensorUserIlluminantData);
            // Example: steps that refer to targets 3, 0, 3 and 1 give a count of 2, because 0
            // means no target and 3 is added only once. The value is cast to ushort for the
            // header.
            _fileHeader.targetCount = (ushort)_fileTargetList.Count();
        }

        /// <summary>
        /// ジョブファイルヘッダーを取得する
        /// </summary>
        /// <param name="jobInfo">ジョブ情報</param>
        /// <param name="isProtectedTarget">ターゲットデータの修正有無</param>
        private void CreateJobFileHeader(in JobInfo jobInfo, bool isProtectedTarget)
        {
            // Resetting to default drops every field of the previous export's header, including
            // its arrays, before the new values are set.
            _fileHeader = default;
            // A constant of this exporter, written as the very first field of the file. It does
            // not depend on the job or the sensor.
            _fileHeader.fileFormatVersion = 3000005;
            // The sensor's Variation string becomes a 10-byte ASCII field, cut or zero-padded by
            // ConvertByteArray.
            _fileHeader.variationCode = ConvertByteArray(_instrumentSensorInfo.Variation, 10);
            // The job name gets 21 bytes, so a name of 21 or more ASCII characters fills the field
            // with no trailing zero.
            _fileHeader.jobName = ConvertByteArray(jobInfo.JobName, 21);
            // The booleans are stored as the format's own true and false constants, cast to byte.
            _fileHeader.loopEnable = (byte)(jobInfo.StepLoop ? JobFileFormat.FILE_JOB_TRUE : JobFileFormat.FILE_JOB_FALSE);
            // The protection flag comes from the caller and not from jobInfo, so the same job can
            // be exported with or without it.
            _fileHeader.dataProtect = (byte)(isProtectedTarget ? JobFileFormat.FILE_JOB_TRUE : JobFileFormat.FILE_JOB_FALSE);
            // Copied from jobInfo.StepCount and not computed from _fileStepList. It matches the
            // number of step records written only when StepCount agrees with the operation and
            // result steps in StepList.
            _fileHeader.stepNum = (ushort)jobInfo.StepCount;
            // One flag byte for each possible image slot. Every slot starts at zero and is set
            // below only when an image with that number exists.
            _fileHeader.imageSettings = new byte[JobFileFormat.FILE_JOB_CONST_CM17D_TOTALIMAGE_NUM];

            foreach (var item in jobInfo.ImageList)
            {
                // The bound keeps the index inside imageSettings. An image numbered at or above
                // the slot count gets no flag here, while CreateJobFileImageList still writes a
                // record for it.
                if (item.ImageNum < JobFileFormat.FILE_JOB_CONST_CM17D_TOTALIMAGE_NUM)
                {
                    // Example: images numbered 0 and 2 set bytes 0 and 2 to FILE_JOB_TRUE and
                    // leave byte 1 at zero.
                    _fileHeader.imageSettings[item.ImageNum] = JobFileFormat.FILE_JOB_TRUE;
                }
            }

            // Placeholder only; CreateOutputData overwrites it once the target list is built.
            _fileHeader.targetCount = 0;
            
            // The id field is a new, fixed SIZE_UUID-byte array for each header.
            _fileHeader.jobId = new byte[JobFileFormat.SIZE_UUID];  
            // Array.Copy throws if JobId is null or shorter than FILE_JOBINFO_JOBID_LENGTH. Longer
            // ids are cut to that length. Because this runs outside SaveJobFile, that exception is
            // not wrapped in WelrevelApplicationException.
            Array.Copy(jobInfo.JobId, _fileHeader.jobId, JobFileFormat.SIZE_UUID);
        }

        /// <summary>
        /// FILE_JOBINFO_IMAGEクラスリストを作成する
        /// </summary>
        /// <param name="imageList">ジョブイメージリスト</param>
        private void CreateJobFileImageList(in List<JobImage> imageList)
        {
            // イメージステップを取り出す。
            // イメージごとに、FILE_JOBINFO_IMAGEを初期化する。
            foreach (var item in imageList)
            {
                // Each image record starts from default and gets its own arrays, so no two records
                // share a buffer.
                var fileImageInfo = default(JobFileFormat.FILE_JOBINFO_IMAGE);
                // The number is stored as given, in list order, and is not checked here against
                // the header's slot count.
                fileImageInfo.imageNumber = (ushort)item.ImageNum;
                // Image names follow the same 21-byte ASCII rule as the job name.
                fileImageInfo.imageName = ConvertByteArray(item.ImageName, 21);
                // colorData has SIZE_IMAGE_DATA entries whatever the bitmap size. Pixels fill it
                // row by row from index 0, and entries past Width × Height stay zero. A bitmap
                // with more pixels than that makes the loop below throw IndexOutOfRangeException.
                fileImageInfo.colorData = new int[JobFileFormat.SIZE_IMAGE_DATA];

                // Locking with Format24bppRgb gives a buffer in that 24-bit layout whatever the
                // bitmap's own pixel format, so the loop can read three bytes per pixel. ReadOnly
                // means nothing is written back to the bitmap on unlock.
                var data = item.Image.LockBits(new Rectangle(0, 0, item.Image.Width, item.Image.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                try
                {
                    // Scan0 is the address of the first row. Rows lie Stride bytes apart, and
                    // Stride can exceed three bytes times the width because each row is padded, so
                    // the row offset must come from Stride and not from the width.
                    var ptr = data.Scan0;
                    for (var i = 0; i < item.Image.Height; i++)
                    {
                        // First colorData index of row i, so pixel (row i, column j) lands at i ×
                        // Width + j. For an image 4 pixels wide, row 2 starts at index 8.
                        var column = i * item.Image.Width;
                        // Byte offset of row i inside the locked buffer.
                        var rowOffset = data.Stride * i;

                        for (var j = 0; j < item.Image.Width; j++)
                        {
                            // Byte offset of pixel j in row i. The per-pixel step is
                            // AbstractCM17dSeries.IMAGE_ADDRESS_POSITION_ADJUSTMENT, and it has to
                            // match the bytes per pixel of the format requested above for the
                            // reads to land on whole pixels.
                            var pixelOffset = j * AbstractCM17dSeries.IMAGE_ADDRESS_POSITION_ADJUSTMENT + rowOffset;

                            // In a 24-bit locked buffer the bytes of one pixel are stored as blue,
                            // green, red, so offset 0 is blue and offset 2 is red.
                            var b = Marshal.ReadByte(ptr, pixelOffset);
                            var g = Marshal.ReadByte(ptr, pixelOffset + 1);
                            var r = Marshal.ReadByte(ptr, pixelOffset + 2);

                            // Packs the three channels into one int: red and green are moved left
                            // by the AbstractCM17dSeries shift constants, and blue stays in the
                            // lowest bits.
                            fileImageInfo.colorData[column + j] = r << AbstractCM17dSeries.SHIFT_DIGIT_NUM_RED |
                                                                  g << AbstractCM17dSeries.SHIFT_DIGIT_NUM_GREEN |
                                                                  b;

                            // The packed value can come out negative only when a shifted channel
                            // reaches the sign bit. Such a value is stored as 0.
                            if (fileImageInfo.colorData[column + j] < 0)
                            {
                                fileImageInfo.colorData[column + j] = 0;
                            }
                        }
                    }
                }
                finally
                {
                    // The finally block unlocks the bitmap even when a read or an index check
                    // throws, so the caller's Image is not left locked.
                    item.Image.UnlockBits(data);
                }

                // The record is added only after the whole bitmap has been read, so a failing
                // image adds no partial record.
                _fileImageList.Add(fileImageInfo);
            }
        }

        /// <summary>
        /// FILE_JOBINFO_STEPクラスリストを作成する
        /// （JobFileStepOperationクラス・JobFileStepResultクラスの初期化も含む）
        /// </summary>
        /// <param name="stepList">ジョブステップリスト</param>
        /// <param name="userIlluminantCollection">ユーザー照明データコレクション</param>
        /// <param name="sensorUserIlluminantData">センサに保存されているユーザー照明情報</param>
        private void CreateJobFileStepList(in List<IJobStep> stepList, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // Remembers the target numbers already turned into records. A target shared by several
            // steps is written once, with the Target object of the first step that names it.
            var registerdTargetNumberList = new List<int>();

            // Step records keep the order of StepList, not the order of their step numbers.
            foreach (var item in stepList)
            {
                // Operation steps are tried first. An item that is neither an operation step nor a
                // result step produces no record at all.
                var stepOperation = item as JobStepOperation;
                if (stepOperation != null)
                {
                    // The common fields are set first, and the subclass hook SetOperationInfo runs
                    // inside this call after them.
                    CreateJobFileStepOperation(in stepOperation, out var fileStepInfo);
                    _fileStepList.Add(fileStepInfo);

                    // Target number 0 marks a step without a target. Example: steps naming targets
                    // 3, 0, 3 and 1 add records for 3 and then 1, in that order; the step naming 0
                    // and the second step naming 3 add none.
                    if (stepOperation.RelationTargetNum != 0 && !registerdTargetNumberList.Any(x => x == stepOperation.RelationTargetNum))
                    {
                        var targetNumber = stepOperation.RelationTargetNum;
                        // The target object is taken from this first step. A later step with the
                        // same number but another RelationTarget does not change the record.
                        var target = stepOperation.RelationTarget;
                        AddTargetList(targetNumber, in target, userIlluminantCollection, sensorUserIlluminantData);
                        // The number is recorded only after the record has been added to
                        // _fileTargetList.
                        registerdTargetNumberList.Add(stepOperation.RelationTargetNum);
                    }
                    // The item has been handled, so the result-step cast below is skipped for it.
                    continue;
                }

                var stepResult = item as JobStepResult;
                if (stepResult != null)
                {
                    // Can throw when the result step carries the wrong number of custom items; the
                    // export then stops before any file is written.
                    CreateJobFileStepResult(in stepResult, out var fileStepInfo);
                    _fileStepList.Add(fileStepInfo);
                }
            }
        }

        /// <summary>
        /// JobFileStepOperationを作成する
        /// </summary>
        /// <param name="stepOperation">ジョブステップ測定情報</param>
        /// <param name="fileStepInfo">JobFileStepOperation</param>
        private void CreateJobFileStepOperation(in JobStepOperation stepOperation, out JobFileFormat.FILE_JOBINFO_STEP fileStepInfo)
        {
            // Starting from default leaves every field not set below, such as measurementMode,
            // specularComponent, uv and measurementArea, at zero unless SetOperationInfo assigns
            // it.
            fileStepInfo = default;
            // The step number is cast to ushort and the step type to byte before they are stored.
            fileStepInfo.stepNumber = (ushort)stepOperation.StepNum;
            fileStepInfo.stepType = (byte)stepOperation.StepType;
            // The availability of the previous and next buttons uses the format's true and false
            // constants.
            fileStepInfo.previousButton = (byte)(stepOperation.IsEnablePrev ? JobFileFormat.FILE_JOB_TRUE : JobFileFormat.FILE_JOB_FALSE);
            fileStepInfo.nextButton = (byte)(stepOperation.IsEnableNext ? JobFileFormat.FILE_JOB_TRUE : JobFileFormat.FILE_JOB_FALSE);
            // Links the step to an image record by number only. The number is not checked against
            // the images that are written.
            fileStepInfo.imageNumber = (ushort)stepOperation.RelationImageNum;
            // The manual and automatic averaging counts are each stored as a single byte.
            fileStepInfo.manualMeasNumber = (byte)stepOperation.ManualAverageTimes;
            fileStepInfo.autoMeasNumber = (byte)stepOperation.AutoAverageTimes;
            // A CR LF line break becomes a single LF before encoding, so each line break uses one
            // byte of the comment field. The field has SIZE_COMMENT_FILE + 1 bytes, leaving a
            // trailing zero when the text fits in SIZE_COMMENT_FILE bytes. StepComment must not be
            // null here.
            fileStepInfo.comment = ConvertByteArray(stepOperation.StepComment.Replace("\r\n", "\n"), JobFileFormat.SIZE_COMMENT_FILE + 1);
            // The measurement data name uses the same + 1 sizing, based on SIZE_MEASUREMENT_NAME.
            fileStepInfo.measurementName = ConvertByteArray(stepOperation.MeasurementDataName, JobFileFormat.SIZE_MEASUREMENT_NAME + 1);
            // The same value drives CreateJobFileStepList's choice of which target records to
            // build, so a step's stored number always refers to a written target or is 0.
            fileStepInfo.targetNumber = (ushort)stepOperation.RelationTargetNum;

            // Operation steps carry no observation condition, so both observer and illuminant
            // pairs hold the format's not-set constants. The second observer reuses the not-set
            // constant of the first.
            fileStepInfo.obs1 = (byte)JobFileFormat.FILE_JOB_CONST_NOT_SET_OBSERVER1;
            fileStepInfo.ill1 = (byte)JobFileFormat.FILE_JOB_CONST_NOT_SET_ILLUMINANT1_2;
            fileStepInfo.obs2 = (byte)JobFileFormat.FILE_JOB_CONST_NOT_SET_OBSERVER1;
            fileStepInfo.ill2 = (byte)JobFileFormat.FILE_JOB_CONST_NOT_SET_ILLUMINANT1_2;

            // Left all zero for operation steps, but still SIZE_JOB_INDEX entries long, so
            // operation records and result records have the same number of custom entries when
            // written.
            fileStepInfo.customs = new short[JobFileFormat.SIZE_JOB_INDEX];

            // The subclass fills the model-specific measurement fields last, so it can also
            // overwrite anything set above.
            SetOperationInfo(stepOperation.MeasurementCondition, ref fileStepInfo);
        }

        /// <summary>
        /// JobFileStepResultを作成する
        /// </summary>
        /// <param name="stepResult">ジョブステップ測定結果</param>
        /// <param name="fileStepInfo">JobFileStepResult</param>
        private void CreateJobFileStepResult(in JobStepResult stepResult, out JobFileFormat.FILE_JOBINFO_STEP fileStepInfo)
        {
            // A result step has no measurement settings. The fields that an operation step gets
            // from its measurement condition are set to zero explicitly.
            fileStepInfo = default;
            fileStepInfo.stepNumber = (ushort)stepResult.StepNum;
            fileStepInfo.stepType = (byte)stepResult.StepType;
            fileStepInfo.previousButton = (byte)(stepResult.IsEnablePrev ? JobFileFormat.FILE_JOB_TRUE : JobFileFormat.FILE_JOB_FALSE);
            fileStepInfo.nextButton = (byte)(stepResult.IsEnableNext ? JobFileFormat.FILE_JOB_TRUE : JobFileFormat.FILE_JOB_FALSE);
            fileStepInfo.imageNumber = 0;
            fileStepInfo.measurementMode = 0;
            fileStepInfo.uv = 0;
            fileStepInfo.measurementArea = 0;
            fileStepInfo.manualMeasNumber = 0;
            fileStepInfo.autoMeasNumber = 0;
            // Comment and name are written as all-zero fields with the same lengths as in
            // operation steps.
            fileStepInfo.comment = ConvertByteArray(String.Empty, JobFileFormat.SIZE_COMMENT_FILE + 1);
            fileStepInfo.measurementName = ConvertByteArray(String.Empty, JobFileFormat.SIZE_MEASUREMENT_NAME + 1);
            fileStepInfo.targetNumber = 0;

            // The primary and secondary observation conditions are converted to the file's
            // observer and illuminant codes by JobFileFormat's step converters.
            fileStepInfo.obs1 = (byte)JobFileFormat.ConvertSensorToFileObserver(stepResult.PrimaryObservationCondition.Observer);
            fileStepInfo.ill1 = (byte)JobFileFormat.ConvertSensorToFileIlluminant(stepResult.PrimaryObservationCondition.Illuminant);
            fileStepInfo.obs2 = (byte)JobFileFormat.ConvertSensorToFileObserver(stepResult.SecondaryObservationCondition.Observer);
            fileStepInfo.ill2 = (byte)JobFileFormat.ConvertSensorToFileIlluminant(stepResult.SecondaryObservationCondition.Illuminant);

            // Allocated with SIZE_JOB_INDEX zeros before the count check below.
            fileStepInfo.customs = new short[JobFileFormat.SIZE_JOB_INDEX];

            // The step must carry exactly SIZE_JOB_INDEX custom items, one per slot of customs.
            // More or fewer stops the export with ERROR_INVALID_RESULT before the subclass hook
            // runs.
            if (stepResult.CustomItemList.Count != JobFileFormat.SIZE_JOB_INDEX)
            {
                throw new WelrevelApplicationException(Resources.ERROR_INVALID_RESULT, "");
            }

            // Called only after the count check, so the hook receives a step whose CustomItemList
            // has exactly SIZE_JOB_INDEX entries.
            SetResultInfo(stepResult, ref fileStepInfo);
        }

        /// <summary>
        /// テストターゲット情報を作成し、リスト追加する
        /// （測定法判定により、コールする関数が異なる）
        /// </summary>
        /// <param name="targetNumber">保存ターゲットNo.※</param>
        /// <param name="target">テストターゲット</param>
        /// <param name="userIlluminantCollection">ユーザー照明データコレクション</param>
        /// <param name="sensorUserIlluminantData">センサに保存されているユーザー照明情報</param>
        /// <exception cref="WelrevelApplicationException"></exception>
        private void AddTargetList(int targetNumber, in Target target, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // A new record is built for each distinct target number; nothing from earlier targets
            // is reused.
            var fileTargetInfo = new JobFileFormat.FILE_JOB_TARGET();

            // The subclass decides the traits. Index 0 and index 1 are read below and in the data
            // setters, so the returned list needs at least two entries.
            var groupTraits = CreateGroupTraits(in target);

            // ターゲット情報を保存
            SetTargetPropertyData(targetNumber, in target, in groupTraits, ref fileTargetInfo.property, userIlluminantCollection, sensorUserIlluminantData);

            // 異常値判定情報を作成
            fileTargetInfo.tolerances = new JobFileFormat.FILE_JOB_TOLERANCE_INFO[2];

            // ノーマルトレイト
            SetToleranceData(in target, groupTraits[0], ref fileTargetInfo.tolerances[0]);

            // 紫外線トレイト
            SetToleranceData(in target, groupTraits[1], ref fileTargetInfo.tolerances[1]);

            // Added only after the property and both tolerance blocks are built. An exception
            // before this point leaves no record for the target and stops the export.
            _fileTargetList.Add(fileTargetInfo);
        }

        /// <summary>
        /// テストターゲット情報を作成する
        /// </summary>
        /// <param name="targetNumber">保存ターゲットNo.※</param>
        /// <param name="target">テストターゲット</param>
        /// <param name="groupTraits">グループトレイト</param>
        /// <param name="fileTargetProperty">ファイルテストターゲット </param>
        /// <param name="userIlluminantCollection">ユーザー照明データコレクション</param>
        /// <param name="sensorUserIlluminantData">センサに保存されているユーザー照明情報</param>
        /// <exception cref="WelrevelApplicationException"></exception>
        private void SetTargetPropertyData(int targetNumber, in Target target, in List<GroupTrait> groupTraits, ref JobFileFormat.FILE_JOB_TARGET_PROPERTY fileTargetProperty, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // Clears the property before filling it, so every field that neither this method nor
            // its helpers set is written as zero.
            fileTargetProperty = default;
            // This is the step's RelationTargetNum, the same value that steps store in
            // targetNumber to refer to this record.
            fileTargetProperty.targetNumber = (ushort)targetNumber;
            // The name uses SIZE_MEASUREMENT_NAME + 1 bytes, like the measurement name of a step.
            fileTargetProperty.targetName = ConvertByteArray(target.Name.Value, JobFileFormat.SIZE_MEASUREMENT_NAME + 1);
            // The wavelength range and pitch come from the instrument's sensor info and not from
            // the target's data; each is cast to ushort.
            fileTargetProperty.shortWave = (ushort)_instrumentSensorInfo.WavelengthFrom.Value;
            fileTargetProperty.longWave = (ushort)_instrumentSensorInfo.WavelengthTo.Value;
            fileTargetProperty.pitch = (ushort)_instrumentSensorInfo.WavelengthPitch.Value;

            // The subclass hook runs before the assignments below. targetIsOpacity, both data
            // arrays and targetGuValue are therefore set afterwards and replace any value the hook
            // gave them.
            SetTargetMeasurementInfo(in target, ref fileTargetProperty);

            fileTargetProperty.targetIsOpacity = 0;
            // Both data arrays have SIZE_MEAS_DATA entries whatever the kind of data; the setters
            // copy into them and leave the rest zero.
            fileTargetProperty.targetMeasData1 = new double[JobFileFormat.SIZE_MEAS_DATA];
            fileTargetProperty.targetMeasData2 = new double[JobFileFormat.SIZE_MEAS_DATA];
            // The gloss value stays 0 unless the data holds a ColorGloss property.
            fileTargetProperty.targetGuValue = 0;

            // 測定データにより、保存処理が異なる
            if (target.Data.HasSpectrumData())
            {
                // Spectral data is checked first, so data that has both spectra and color bank
                // values is exported as spectral.
                SetSpectrumData(in target, in groupTraits, ref fileTargetProperty);
            }
            else if (target.Data.HasColorBankData())
            {
                // If the data has neither kind, no branch runs: measurement type, observers and
                // illuminants stay zero and both data arrays stay all zero.
                SetColorBankData(in target, in groupTraits, ref fileTargetProperty, userIlluminantCollection, sensorUserIlluminantData);
            }

            // Success is judged by the pattern below. A missing property, or a value that is not a
            // MeasuredDate or holds no date, leaves all six date fields at zero.
            target.TryGetPropertyOrDefault(PropertyCode.MeasurementDate, out var prop);
            if (prop is MeasuredDate tmpProp && tmpProp.Value.HasValue)
            {
                // Each date part is stored as its own ushort field. Example: a time of 14:07:09 on
                // the 5th day of the 3rd month gives month 3, day 5, hour 14, minute 7 and second
                // 9.
                fileTargetProperty.measurementYear = (ushort)tmpProp.Value.Value.Year;
                fileTargetProperty.measurementMonth = (ushort)tmpProp.Value.Value.Month;
                fileTargetProperty.measurementDay = (ushort)tmpProp.Value.Value.Day;
                fileTargetProperty.measurementHour = (ushort)tmpProp.Value.Value.Hour;
                fileTargetProperty.measurementMinute = (ushort)tmpProp.Value.Value.Minute;
                fileTargetProperty.measurementSecond = (ushort)tmpProp.Value.Value.Second;
            }
            // The uuid field is always SIZE_UUID bytes long. It stays all zero unless the data's
            // UUID yields exactly that many bytes.
            fileTargetProperty.uuid = new byte[JobFileFormat.SIZE_UUID];
            var uuid = target.Data.UUID.AsBytes();
            // A UUID of any other length is skipped, not cut or padded.
            if (uuid.Length == JobFileFormat.SIZE_UUID)
            {
                Array.Copy(uuid, fileTargetProperty.uuid, JobFileFormat.SIZE_UUID);
            }

            // The warning level is read from the target's tolerance set and cast to short.
            fileTargetProperty.warningLevel = (short)target.Tolerances.WarningLevel;
        }

        /// <summary>
        /// テストターゲット情報を作成する（紫外線測定分光データ測定の場合）
        /// </summary>
        /// <param name="target">テストターゲット</param>
        /// <param name="groupTraits">グループトレイト</param>
        /// <param name="fileTargetProperty">ファイルテストターゲット </param>
        /// <exception cref="WelrevelApplicationException"></exception>
        private void SetSpectrumData(in Target target, in List<GroupTrait> groupTraits, ref JobFileFormat.FILE_JOB_TARGET_PROPERTY fileTargetProperty)
        {
            // Spectral targets mark their data type and take the data count from the sensor's
            // wavelength count, not from the length of the stored spectrum.
            fileTargetProperty.targetMeasurementType = (byte)JobFileTargetDataTypeEnum.SPECTRAL;

            fileTargetProperty.targetDataCount = (ushort)_instrumentSensorInfo.WavelengthSize.Value;

            // Number of spectra held by the data, cast to byte.
            fileTargetProperty.targetOutput = (byte)target.Data.Spectrums.Count;

            // Spectral data carries no observation condition: the first pair is written as 0, and
            // the second pair as the format's none values.
            fileTargetProperty.targetObs1 = 0;
            fileTargetProperty.targetIll1 = 0;
            fileTargetProperty.targetObs2 = (byte)JobFileTargetObserverEnum.OBS_NONE;
            fileTargetProperty.targetIll2 = (byte)JobFileTargetIlluminantEnum.ILL_NONE;
            fileTargetProperty.targetInputAttr = (byte)JobFileTargetDataAttrEnum.SPECTRUM;

            // Trait 0 fills targetMeasData1 and trait 1 fills targetMeasData2. A trait that is
            // NoTrait leaves its array all zero.
            SetSpectrumMeasurementValue(in target, groupTraits[0], ref fileTargetProperty.targetMeasData1);
            SetSpectrumMeasurementValue(in target, groupTraits[1], ref fileTargetProperty.targetMeasData2);

            // 光沢を保存する。
            if (target.Data.PhysicalProperties.Any())
            {
                // Only the first ColorGloss found is used, and its Value is stored in
                // targetGuValue.
                var colorGlosss = target.Data.PhysicalProperties.TryGet<ColorGloss>();

                if (colorGlosss.Any())
                {
                    fileTargetProperty.targetGuValue = colorGlosss.First().Value;
                }
            }
        }

        /// <summary>
        /// 測定分光データを作成する（紫外線測定分光データ測定の場合）
        /// </summary>
        /// <param name="target">テストターゲット</param>
        /// <param name="groupTrait">グループトレイト</param>
        /// <param name="measData">スペクトラムの保存場所</param>
        /// <exception cref="WelrevelApplicationException"></exception>
        private void SetSpectrumMeasurementValue(in Target target, in GroupTrait groupTrait, ref double[] measData)
        {
            // NoTrait means this slot holds no measurement. The array is zero-filled and no lookup
            // is made.
            if (groupTrait.IsNoTrait)
            {
                for (var i = 0; i < measData.Length; i++)
                {
                    measData[i] = 0;
                }
                return;
            }

            // The sample stored for the trait itself is preferred. If the data has none for that
            // trait, the sample stored under NoTrait is used, and the export fails only when both
            // are missing.
            if (!target.Data.TryGetIndexFromTraits(groupTrait, out var sampleTargetIndex))
            {
                if (!target.Data.TryGetIndexFromTraits(GroupTrait.NoTrait, out sampleTargetIndex))
                {
                    throw new WelrevelApplicationException(Resources.ERROR_INVALID_RESULT, "");
                }
            }

            // No observation condition is passed for spectral data; the resulting values are
            // copied below.
            var dataInfo = target.Data.GetCalculableData(sampleTargetIndex, null).CreateDataInfo();

            // Copies as many values as both arrays allow and zero-fills the rest. Example: 3
            // values into an array of 5 give v0 v1 v2 0 0; source values past the array's end are
            // dropped.
            for (var i = 0; i < measData.Length; i++)
            {
                if (i < dataInfo.Data.Length)
                {
                    measData[i] = dataInfo.Data[i];
                    continue;
                }

                measData[i] = 0.0;
            }
        }

        /// <summary>
        /// テストターゲット情報を作成する（色差データ測定の場合）
        /// </summary>
        /// <param name="target">テストターゲット</param>
        /// <param name="groupTraits">グループトレイト</param>
        /// <param name="fileTargetProperty">ファイルテストターゲット </param>
        /// <param name="userIlluminantCollection">ユーザー照明データコレクション</param>
        /// <param name="sensorUserIlluminantData">センサに保存されているユーザー照明情報</param>
        /// <exception cref="WelrevelApplicationException"></exception>
        private void SetColorBankData(in Target target, in List<GroupTrait> groupTraits, ref JobFileFormat.FILE_JOB_TARGET_PROPERTY fileTargetProperty, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // Color bank targets reserve SIZE_MEAS_DATA_COLOR values per observation condition.
            // targetOutput is the number of colors in the data, cast to byte.
            fileTargetProperty.targetMeasurementType = (byte)JobFileTargetDataTypeEnum.COLORIMETRIC;
            fileTargetProperty.targetOutput = (byte)target.Data.Colors.Count;
            fileTargetProperty.targetDataCount = JobFileFormat.SIZE_MEAS_DATA_COLOR;

            // Observation conditions are taken from the first color only; the loop below and the
            // XYZ lookup also use this first color.
            var obsIllList = target.Data.Colors.First().GetObservationConditionList(userIlluminantCollection);

            // ColorBankに存在しないユーザ名称データ設定
            foreach (var obsIll in obsIllList.Where(x => x.Illuminant == IlluminantEnum.USER && x.UserIlluminant == null))
            {
                // For a USER illuminant with no data attached, the collection is searched for an
                // entry matching the illuminant stored in the sensor: the same name, or any name
                // when the sensor's name is empty, and the same spectrum values.
                foreach (var userIlluminant in userIlluminantCollection.UserIlluminantList)
                {
                    if (string.IsNullOrEmpty(sensorUserIlluminantData.Name) || userIlluminant.Name == sensorUserIlluminantData.Name)
                    {
                        // A matching name alone is not enough; the spectra must agree value by
                        // value, as IsSameValueUserIlluminantData checks.
                        if (IsSameValueUserIlluminantData(userIlluminant, sensorUserIlluminantData))
                        {
                            // A deep copy is attached, so the GUID change that follows does not
                            // alter the entry inside userIlluminantCollection.
                            obsIll.UserIlluminant = userIlluminant.DeepClone();
                            
                            // GUIDだけでも再設定しなければならない
                            obsIll.UserIlluminant.GUID = target.Data.Colors.First().FirstOrDefault(x => x.UserIlluminantGuid != "").UserIlluminantGuid;
                            // Stops at the first matching entry, so later entries with the same
                            // name and spectrum are not looked at.
                            break;
                        }
                    }
                }
            }

            // An empty condition list stops the export, because condition 0 is needed for the
            // first observer and illuminant pair and for the XYZ lookup below.
            if (obsIllList == null || obsIllList.Count == 0)
            {
                throw new WelrevelApplicationException(Resources.ERROR_INVALID_RESULT, "");
            }

            // Condition 0 gives the first pair through the ...Target converters, which are
            // separate from the converters used for result steps.
            fileTargetProperty.targetObs1 = (byte)JobFileFormat.ConvertSensorToFileObserverTarget(obsIllList.ElementAt(0).Observer);
            fileTargetProperty.targetIll1 = (byte)JobFileFormat.ConvertSensorToFileIlluminantTarget(obsIllList.ElementAt(0).Illuminant);

            // Only the first two conditions are written. A third or later condition is ignored
            // here and in SetColorMeasurementValue.
            if (obsIllList.Count >= 2)
            {
                fileTargetProperty.targetObs2 = (byte)JobFileFormat.ConvertSensorToFileObserverTarget(obsIllList.ElementAt(1).Observer);
                fileTargetProperty.targetIll2 = (byte)JobFileFormat.ConvertSensorToFileIlluminantTarget(obsIllList.ElementAt(1).Illuminant);
            }
            else
            {
                // With a single condition the second pair is written as the format's none values.
                fileTargetProperty.targetObs2 = (byte)JobFileTargetObserverEnum.OBS_NONE;
                fileTargetProperty.targetIll2 = (byte)JobFileTargetIlluminantEnum.ILL_NONE;
            }

            // The GUID is passed only when user illuminant data is attached to condition 0;
            // otherwise the lookup uses an empty GUID.
            var userIlluminantGuid = (obsIllList.ElementAt(0).UserIlluminant != null) ? obsIllList.ElementAt(0).UserIlluminant.GUID : string.Empty;

            // The first color must have XYZ values for condition 0, or the export stops. The
            // result is used only to learn the color space the data was originally given in.
            if (!target.Data.Colors.First().TryGetXYZ(obsIllList.ElementAt(0).Observer, obsIllList.ElementAt(0).Illuminant, userIlluminantGuid, out var firstColorXYZ))
            {
                throw new WelrevelApplicationException(Resources.ERROR_INVALID_RESULT, "");
            }

            // Maps the original color space to the file's input attribute: RGB is recorded as
            // HLAB, XYZ as XYZ and Lab as LAB. Any other space stops the export.
            switch (firstColorXYZ.OriginalColorSpace)
            {
                case ColorSpaceEnum.RGB:
                    fileTargetProperty.targetInputAttr = (byte)JobFileTargetDataAttrEnum.HLAB;
                    break;
                case ColorSpaceEnum.XYZ:
                    fileTargetProperty.targetInputAttr = (byte)JobFileTargetDataAttrEnum.XYZ;
                    break;
                case ColorSpaceEnum.Lab:
                    fileTargetProperty.targetInputAttr = (byte)JobFileTargetDataAttrEnum.LAB;
                    break;
                default:
                    throw new WelrevelApplicationException(Resources.ERROR_INVALID_RESULT, "");
            }

            // Both traits use the same condition list. Each array holds the condition 0 values
            // from index 0 and the condition 1 values from index SIZE_MEAS_DATA_COLOR.
            SetColorMeasurementValue(in target, groupTraits[0], obsIllList, ref fileTargetProperty.targetMeasData1);
            SetColorMeasurementValue(in target, groupTraits[1], obsIllList, ref fileTargetProperty.targetMeasData2);

            // 光沢を保存する。
            if (target.Data.PhysicalProperties.Any())
            {
                // As for spectral targets, only the first ColorGloss is stored.
                var colorGlosss = target.Data.PhysicalProperties.TryGet<ColorGloss>();

                if (colorGlosss.Any())
                {
                    fileTargetProperty.targetGuValue = colorGlosss.First().Value;
                }
            }
        }

        /// <summary>
        /// 色度データを作成する（色差データ測定の場合）
        /// </summary>
        /// <param name="target">テストターゲット</param>
        /// <param name="groupTrait">グループトレイト</param>
        /// <param name="observationConditionList">観察条件リスト</param>
        /// <param name="measData">スペクトラムの保存場所</param>
        /// <exception cref="WelrevelApplicationException"></exception>
        private void SetColorMeasurementValue(in Target target, in GroupTrait groupTrait, List<ObservationConditionItem> observationConditionList, ref double[] measData)
        {
            // A NoTrait slot is zero-filled, the same as for spectra.
            if (groupTrait.IsNoTrait)
            {
                for (var i = 0; i < measData.Length; i++)
                {
                    measData[i] = 0;
                }
                return;
            }

            // Same fallback as SetSpectrumMeasurementValue: the trait's own index, then the
            // NoTrait index, then failure.
            if (!target.Data.TryGetIndexFromTraits(groupTrait, out var colorTargetIndex))
            {
                if (!target.Data.TryGetIndexFromTraits(GroupTrait.NoTrait, out colorTargetIndex))
                {
                    throw new WelrevelApplicationException(Resources.ERROR_INVALID_RESULT, "");
                }
            }

            // The data for condition 0 is fetched and copied from index 0, and the rest of the
            // array is zero-filled.
            var colorInfo = target.Data.GetCalculableData(colorTargetIndex, observationConditionList.ElementAt(0)).CreateDataInfo();

            for (var i = 0; i < measData.Length; i++)
            {
                if (i < colorInfo.Data.Length)
                {
                    measData[i] = colorInfo.Data[i];
                    continue;
                }

                measData[i] = 0.0;
            }

            // With a second condition, its values overwrite the array from index
            // SIZE_MEAS_DATA_COLOR onward. Zeros written above stay wherever it has fewer values.
            if (observationConditionList.Count >= 2)
            {
                // Uses the same index as condition 0, so both halves of the array describe the
                // same sample.
                colorInfo = target.Data.GetCalculableData(colorTargetIndex, observationConditionList.ElementAt(1)).CreateDataInfo();

                // Ill1の長さはmeasData.valueDataLengthより小さくないと成立していない
                // Color_Mode_Inをもとに長さがきまっているため
                for (var i = 0; i < colorInfo.Data.Length; i++)
                {
                    // The loop ends once i reaches the array length.
                    if (i >= measData.Length)
                    {
                        break;
                    }
                    
                    // Example: with SIZE_MEAS_DATA_COLOR equal to k, value 0 of the second
                    // condition lands at k and value 1 at k + 1, right after the first condition's
                    // block.
                    measData[i + JobFileFormat.SIZE_MEAS_DATA_COLOR] = colorInfo.Data[i];
                }
            }
        }

        /// <summary>
        /// トレランスを設定する
        /// </summary>
        /// <param name="target">テストターゲット</param>
        /// <param name="groupTrait">グループトレイト</param>
        /// <param name="fileTargetTolerance">ファイルトレランス</param>
        private void SetToleranceData(in Target target, in GroupTrait groupTrait, ref JobFileFormat.FILE_JOB_TOLERANCE_INFO fileTargetTolerance)
        {
            // トレランス判定情報を初期化
            fileTargetTolerance = default;
            // Each tolerance block of each target gets fresh arrays. Their lengths come from
            // JobFileFormat constants; the Ganz and stain test arrays have fixed lengths 2 and 1,
            // matching TOLERANCE_GANZ_INFOS and TOLERANCE_STAINTEST_INFOS.
            fileTargetTolerance.toleranceDataV100Ill1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL1];
            fileTargetTolerance.toleranceDataV100Ill2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL2];
            fileTargetTolerance.toleranceDataGanzIll1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[2];
            fileTargetTolerance.toleranceDataGanzIll2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[2];
            fileTargetTolerance.toleranceDataKsStrengthIll1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[JobFileFormat.SIZE_TOLERANCE_KS_STRENGTH];
            fileTargetTolerance.toleranceDataKsStrengthIll2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[JobFileFormat.SIZE_TOLERANCE_KS_STRENGTH];
            fileTargetTolerance.toleranceDataStainTestIll1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[1];
            fileTargetTolerance.toleranceDataStainTestIll2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[1];
            // SetTargetTolerance writes entry i of a storing-info table into element i, so each
            // array here must be at least as long as its table; the FCM2 table has four entries.
            fileTargetTolerance.toleranceDataFCM2Ill1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[JobFileFormat.SIZE_TOLERANCE_DATA_FMC2];
            fileTargetTolerance.toleranceDataFCM2Ill2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[JobFileFormat.SIZE_TOLERANCE_DATA_FMC2];

            // １つずつ初期化
            SetDefaultToleraneValue(ref fileTargetTolerance);

            // データが入っている場合、値を上書きする
            if (!groupTrait.IsNoTrait)   // ノートレイトのときは上書きしない
            {
                // Only a real trait receives the target's own values. A NoTrait slot keeps the
                // full default block, so both blocks are complete either way.
                SetTargetTolerance(in target, in groupTrait, ref fileTargetTolerance);
            }
        }

        /// <summary>
        /// デフォルトのトレランス値を設定する
        /// </summary>
        /// <param name="fileTargetTolerance">ファイルトレランス</param>
        private void SetDefaultToleraneValue(ref JobFileFormat.FILE_JOB_TOLERANCE_INFO fileTargetTolerance)
        {
            // 1つずつデフォルト値を作成する
            for (var i = 0; i < fileTargetTolerance.toleranceDataV100Ill1.Length; i++)
            {
                // Copies field by field from the per-instance DEFAULT_TOLERANCE_VALUE template
                // into the fresh array, so later writes by SetTargetTolerance change this target
                // only and never the template. The template is read at the same index, so each of
                // its arrays needs at least as many entries as the array it seeds.
                SetToleranceValue(DEFAULT_TOLERANCE_VALUE.toleranceDataV100Ill1[i], ref fileTargetTolerance.toleranceDataV100Ill1[i]);
            }

            for (var i = 0; i < fileTargetTolerance.toleranceDataV100Ill2.Length; i++)
            {
                // Ill2 defaults come from the template's own Ill2 array, whose entries follow the
                // shorter TOLERANCE_V100Ill2_INFOS table, which has no MI_DIN or YI_DIN_6167_C
                // entry.
                SetToleranceValue(DEFAULT_TOLERANCE_VALUE.toleranceDataV100Ill2[i], ref fileTargetTolerance.toleranceDataV100Ill2[i]);
            }

            // パラメトリック係数の設定
            fileTargetTolerance.parametricCMC_l = DEFAULT_TOLERANCE_VALUE.parametricCMC_l;
            // All eleven coefficients start at DEFAULT_PARAMETRIC_VALUE, which is 1.0.
            // SetTargetTolerance replaces them only for families that have an enabled item.
            fileTargetTolerance.parametricCMC_c = DEFAULT_TOLERANCE_VALUE.parametricCMC_c;
            fileTargetTolerance.parametricDE94_l = DEFAULT_TOLERANCE_VALUE.parametricDE94_l;
            fileTargetTolerance.parametricDE94_c = DEFAULT_TOLERANCE_VALUE.parametricDE94_c;
            fileTargetTolerance.parametricDE94_h = DEFAULT_TOLERANCE_VALUE.parametricDE94_h;
            fileTargetTolerance.parametricDE00_l = DEFAULT_TOLERANCE_VALUE.parametricDE00_l;
            fileTargetTolerance.parametricDE00_c = DEFAULT_TOLERANCE_VALUE.parametricDE00_c;
            fileTargetTolerance.parametricDE00_h = DEFAULT_TOLERANCE_VALUE.parametricDE00_h;
            fileTargetTolerance.parametricDE94Sp_l = DEFAULT_TOLERANCE_VALUE.parametricDE94Sp_l;
            fileTargetTolerance.parametricDE94Sp_c = DEFAULT_TOLERANCE_VALUE.parametricDE94Sp_c;
            fileTargetTolerance.parametricDE94Sp_h = DEFAULT_TOLERANCE_VALUE.parametricDE94Sp_h;

            // ToleranceDataGanzIll1の設定
            for (var i = 0; i < fileTargetTolerance.toleranceDataGanzIll1.Length; i++)
            {
                // Ganz, K/S strength, stain test and FCM2 defaults are copied the same way, with
                // one loop per array and per illuminant.
                SetToleranceValue(DEFAULT_TOLERANCE_VALUE.toleranceDataGanzIll1[i], ref fileTargetTolerance.toleranceDataGanzIll1[i]);
            }

            // ToleranceDataGanzIll2の設定
            for (var i = 0; i < fileTargetTolerance.toleranceDataGanzIll2.Length; i++)
            {
                SetToleranceValue(DEFAULT_TOLERANCE_VALUE.toleranceDataGanzIll2[i], ref fileTargetTolerance.toleranceDataGanzIll2[i]);
            }

            // ToleranceDataKsStrengthIll1の設定
            for (var i = 0; i < fileTargetTolerance.toleranceDataKsStrengthIll1.Length; i++)
            {
                SetToleranceValue(DEFAULT_TOLERANCE_VALUE.toleranceDataKsStrengthIll1[i], ref fileTargetTolerance.toleranceDataKsStrengthIll1[i]);
            }

            // ToleranceDataKsStrengthIll2の設定
            for (var i = 0; i < fileTargetTolerance.toleranceDataKsStrengthIll2.Length; i++)
            {
                SetToleranceValue(DEFAULT_TOLERANCE_VALUE.toleranceDataKsStrengthIll2[i], ref fileTargetTolerance.toleranceDataKsStrengthIll2[i]);
            }

            // ToleranceDataStainTestIll1の設定
            for (var i = 0; i < fileTargetTolerance.toleranceDataStainTestIll1.Length; i++)
            {
                SetToleranceValue(DEFAULT_TOLERANCE_VALUE.toleranceDataStainTestIll1[i], ref fileTargetTolerance.toleranceDataStainTestIll1[i]);
            }

            // ToleranceDataStainTestIll2の設定
            for (var i = 0; i < fileTargetTolerance.toleranceDataStainTestIll2.Length; i++)
            {
                SetToleranceValue(DEFAULT_TOLERANCE_VALUE.toleranceDataStainTestIll2[i], ref fileTargetTolerance.toleranceDataStainTestIll2[i]);
            }

            // ToleranceDataFCM2Ill1の設定
            for (var i = 0; i < fileTargetTolerance.toleranceDataFCM2Ill1.Length; i++)
            {
                // The first FCM2 default pairs the upper/lower upper value (+100) with the Norm
                // lower value (0), unlike the other three FCM2 entries, which use −100 as their
                // lower value.
                SetToleranceValue(DEFAULT_TOLERANCE_VALUE.toleranceDataFCM2Ill1[i], ref fileTargetTolerance.toleranceDataFCM2Ill1[i]);
            }

            // ToleranceDataFCM2Ill2の設定
            for (var i = 0; i < fileTargetTolerance.toleranceDataFCM2Ill2.Length; i++)
            {
                SetToleranceValue(DEFAULT_TOLERANCE_VALUE.toleranceDataFCM2Ill2[i], ref fileTargetTolerance.toleranceDataFCM2Ill2[i]);
            }
        }

        /// <summary>
        /// トレランス値を設定する
        /// </summary>
        /// <param name="target">テストターゲット</param>
        /// <param name="groupTrait">グループトレイト</param>
        /// <param name="fileTargetTolerance">ファイルトレランス</param>
        private void SetTargetTolerance(in Target target, in GroupTrait groupTrait, ref JobFileFormat.FILE_JOB_TOLERANCE_INFO fileTargetTolerance)
        {
            // Looks up the tolerance set for this trait and falls back to the NoTrait set. With
            // neither, the defaults stay and the method returns.
            if (!target.Tolerances.TryGetValue(groupTrait, out var bankTolerance))
            {
                if (!target.Tolerances.TryGetValue(GroupTrait.NoTrait, out bankTolerance))
                {
                    return;
                }
            }

            // Keeps only color items whose tolerance IsEnabled accepts: a Norm tolerance whose
            // distance is enabled, or an upper/lower tolerance with both sides enabled. The result
            // is a lazy query, evaluated again by each Count, Where, Any and First below.
            var colorItems = bankTolerance.GetJudgeItems.Where(x => x is ColorListItem && IsEnabled(bankTolerance.TryGetTolerance(x))).Cast<ColorListItem>();

            // With no enabled color item, every default stays, including the parametric
            // coefficients.
            if (colorItems == null || colorItems.Count() == 0)
            {
                return;
            }

            // Sorts the enabled items into the four families that carry parametric coefficients in
            // the file.
            var cmcColorItems = colorItems.Where(x => IsCmc((ListItemCode)x.Id));
            var de94ColorItems = colorItems.Where(x => IsDE94((ListItemCode)x.Id));
            var de00ColorItems = colorItems.Where(x => IsDE00((ListItemCode)x.Id));
            var de94SpColorItems = colorItems.Where(x => IsDE94Sp((ListItemCode)x.Id));

            if (cmcColorItems.Any())
            {
                // Coefficients come from the first enabled item of the family only. Other items of
                // that family are not read, and a coefficient missing from its collection keeps
                // the default.
                var calcColorParameters = cmcColorItems.First().CalcColorParameters;
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.L, ref fileTargetTolerance.parametricCMC_l);
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.C, ref fileTargetTolerance.parametricCMC_c);
            }

            if (de94ColorItems.Any())
            {
                var calcColorParameters = de94ColorItems.First().CalcColorParameters;
                // DE94, DE00 and DE94 special each use L, C and H, while CMC above uses only L and
                // C.
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.L, ref fileTargetTolerance.parametricDE94_l);
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.C, ref fileTargetTolerance.parametricDE94_c);
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.H, ref fileTargetTolerance.parametricDE94_h);
            }

            if (de00ColorItems.Any())
            {
                var calcColorParameters = de00ColorItems.First().CalcColorParameters;
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.L, ref fileTargetTolerance.parametricDE00_l);
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.C, ref fileTargetTolerance.parametricDE00_c);
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.H, ref fileTargetTolerance.parametricDE00_h);
            }

            if (de94SpColorItems.Any())
            {
                var calcColorParameters = de94SpColorItems.First().CalcColorParameters;
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.L, ref fileTargetTolerance.parametricDE94Sp_l);
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.C, ref fileTargetTolerance.parametricDE94Sp_c);
                TrySetParametricValue(calcColorParameters, CalcColorParameterEnum.H, ref fileTargetTolerance.parametricDE94Sp_h);
            }

            // Ill1 and Ill2 are the first two distinct observer and illuminant pairs among the
            // enabled items, in their order.
            GetObservationConditionItem(colorItems, out var observationConditionItemIll1, out var observationConditionItemIll2);

            // When no enabled item has an observation condition, only the parametric coefficients
            // set above differ from the defaults.
            if (observationConditionItemIll1 == null && observationConditionItemIll2 == null)
            {
                return;
            }

            // These four values are shared by every lookup below. TryGetUpperLowerTolerance sets
            // both flags on each call that finds a tolerance but sets a value only for an enabled
            // side, and SetToleranceValue copies a value only when its flag equals 1, so a value
            // left over from an earlier item is not written into a later slot.
            byte upperDataEnable = 0;
            short upperData = 0;
            byte lowerDataEnable = 0;
            short lowerData = 0;

            // The position in the storing-info table being walked, which is also the slot in the
            // file array. It starts at 0 and is reset before each table.
            var index = default(int);

            #region Ill1
            if (observationConditionItemIll1 != null)
            {
                // Walks TOLERANCE_V100Ill1_INFOS in order. Example: position 11 holds xy_x, so its
                // tolerance goes to toleranceDataV100Ill1[11], scaled by 10000.
                foreach (var  item in TOLERANCE_V100Ill1_INFOS)
                {
                    // A code with no tolerance for this condition, or with neither side enabled,
                    // leaves the slot at its default.
                    if (TryGetUpperLowerTolerance(bankTolerance, item, observationConditionItemIll1, ref upperDataEnable, ref upperData, ref lowerDataEnable, ref lowerData))
                    {
                        // Only the enabled sides replace the default. A Norm tolerance sets only
                        // the upper side, so the lower side of that slot keeps its default lower
                        // value.
                        SetToleranceValue(upperDataEnable, upperData, lowerDataEnable, lowerData, ref fileTargetTolerance.toleranceDataV100Ill1[index]);
                    }

                    // Advances for every entry, found or not, so that table position and array
                    // slot stay aligned.
                    index++;
                }

                index = 0;
                // The Ganz, K/S strength, stain test and FCM2 tables follow for Ill1, each writing
                // into its own Ill1 array from slot 0.
                foreach (var item in TOLERANCE_GANZ_INFOS)
                {
                    if (TryGetUpperLowerTolerance(bankTolerance, item, observationConditionItemIll1, ref upperDataEnable, ref upperData, ref lowerDataEnable, ref lowerData))
                    {
                        SetToleranceValue(upperDataEnable, upperData, lowerDataEnable, lowerData, ref fileTargetTolerance.toleranceDataGanzIll1[index]);
                    }

                    index++;
                }

                index = 0;
                foreach (var item in TOLERANCE_KSSTRENGTH_INFOS)
                {
                    if (TryGetUpperLowerTolerance(bankTolerance, item, observationConditionItemIll1, ref upperDataEnable, ref upperData, ref lowerDataEnable, ref lowerData))
                    {
                        SetToleranceValue(upperDataEnable, upperData, lowerDataEnable, lowerData, ref fileTargetTolerance.toleranceDataKsStrengthIll1[index]);
                    }

                    index++;
                }

                index = 0;
                foreach (var item in TOLERANCE_STAINTEST_INFOS)
                {
                    if (TryGetUpperLowerTolerance(bankTolerance, item, observationConditionItemIll1, ref upperDataEnable, ref upperData, ref lowerDataEnable, ref lowerData))
                    {
                        SetToleranceValue(upperDataEnable, upperData, lowerDataEnable, lowerData, ref fileTargetTolerance.toleranceDataStainTestIll1[index]);
                    }

                    index++;
                }

                index = 0;
                foreach (var item in TOLERANCE_FCM2_INFOS)
                {
                    if (TryGetUpperLowerTolerance(bankTolerance, item, observationConditionItemIll1, ref upperDataEnable, ref upperData, ref lowerDataEnable, ref lowerData))
                    {
                        SetToleranceValue(upperDataEnable, upperData, lowerDataEnable, lowerData, ref fileTargetTolerance.toleranceDataFCM2Ill1[index]);
                    }

                    index++;
                }
            }
            #endregion

            #region Ill2
            // Ill2 walks the shorter TOLERANCE_V100Ill2_INFOS table into the Ill2 array, then the
            // same four small tables into their Ill2 arrays.
            if (observationConditionItemIll2 != null)
            {
                index = 0;
                // The Ill2 table has no MI_DIN or YI_DIN_6167_C entry, so from WI_ASTM_E313_73
                // onward a code sits two slots lower than in Ill1. Example: WI_ASTM_E313_73 is
                // slot 20 in Ill1 and slot 18 in Ill2.
                foreach (var item in TOLERANCE_V100Ill2_INFOS)
                {
                    if (TryGetUpperLowerTolerance(bankTolerance, item, observationConditionItemIll2, ref upperDataEnable, ref upperData, ref lowerDataEnable, ref lowerData))
                    {
                        SetToleranceValue(upperDataEnable, upperData, lowerDataEnable, lowerData, ref fileTargetTolerance.toleranceDataV100Ill2[index]);
                    }

                    index++;
                }

                index = 0;
                foreach (var item in TOLERANCE_GANZ_INFOS)
                {
                    if (TryGetUpperLowerTolerance(bankTolerance, item, observationConditionItemIll2, ref upperDataEnable, ref upperData, ref lowerDataEnable, ref lowerData))
                    {
                        SetToleranceValue(upperDataEnable, upperData, lowerDataEnable, lowerData, ref fileTargetTolerance.toleranceDataGanzIll2[index]);
                    }

                    index++;
                }

                index = 0;
                foreach (var item in TOLERANCE_KSSTRENGTH_INFOS)
                {
                    if (TryGetUpperLowerTolerance(bankTolerance, item, observationConditionItemIll2, ref upperDataEnable, ref upperData, ref lowerDataEnable, ref lowerData))
                    {
                        SetToleranceValue(upperDataEnable, upperData, lowerDataEnable, lowerData, ref fileTargetTolerance.toleranceDataKsStrengthIll2[index]);
                    }

                    index++;
                }

                index = 0;
                foreach (var item in TOLERANCE_STAINTEST_INFOS)
                {
                    if (TryGetUpperLowerTolerance(bankTolerance, item, observationConditionItemIll2, ref upperDataEnable, ref upperData, ref lowerDataEnable, ref lowerData))
                    {
                        SetToleranceValue(upperDataEnable, upperData, lowerDataEnable, lowerData, ref fileTargetTolerance.toleranceDataStainTestIll2[index]);
                    }

                    index++;
                }

                index = 0;
                foreach (var item in TOLERANCE_FCM2_INFOS)
                {
                    if (TryGetUpperLowerTolerance(bankTolerance, item, observationConditionItemIll2, ref upperDataEnable, ref upperData, ref lowerDataEnable, ref lowerData))
                    {
                        SetToleranceValue(upperDataEnable, upperData, lowerDataEnable, lowerData, ref fileTargetTolerance.toleranceDataFCM2Ill2[index]);
                    }

                    index++;
                }
            }
            #endregion
        }
        #endregion

        #region Tolerance共通処理

        /// <summary>
        /// トレランス許容差が有効な場合、真を返す。
        /// </summary>
        /// <param name="tolerance">トレランス</param>
        /// <remarks>トレランス許容差が無効な場合、偽を返す。</remarks>
        private bool IsEnabled(ITolerance tolerance)
        {
            // A Norm tolerance counts as enabled when its distance is enabled.
            if (tolerance is NormTolerance normTolerance)
            {
                return normTolerance.Distance.Enabled;
            }
            
            if (tolerance is UpperLowerTolerance upperLowerTolerance)
            {
                // Both sides must be enabled for this check. It only chooses the items in
                // colorItems; the slot writes later use the flag of each side on its own.
                return upperLowerTolerance.Upper.Enabled && upperLowerTolerance.Lower.Enabled;
            }

            // Any other tolerance type counts as disabled, which removes its item from colorItems.
            return false;
        }

        /// <summary>
        /// CMCを判定する
        /// </summary>
        /// <param name="listItemCode">リストアイテムコード</param>
        /// <returns>CMC判定結果</returns>
        private bool IsCmc(ListItemCode listItemCode)
        {
            // The CMC family is the combined code plus its L, C and H difference codes, which
            // share one pair of coefficients in the file.
            return listItemCode == ListItemCode.CMC_lc ||
                   listItemCode == ListItemCode.Diff_C_CMC ||
                   listItemCode == ListItemCode.Diff_H_CMC ||
                   listItemCode == ListItemCode.Diff_L_CMC;
        }

        /// <summary>
        /// DE94を判定する
        /// </summary>
        /// <param name="listItemCode">リストアイテムコード</param>
        /// <returns>DE94判定結果</returns>
        private bool IsDE94(ListItemCode listItemCode)
        {
            // The DE94 family is the combined code plus its three difference codes.
            return listItemCode == ListItemCode.Delta_E94 ||
                   listItemCode == ListItemCode.Diff_E94_C ||
                   listItemCode == ListItemCode.Diff_E94_H ||
                   listItemCode == ListItemCode.Diff_E94_L;
        }

        /// <summary>
        /// DE00を判定する
        /// </summary>
        /// <param name="listItemCode">リストアイテムコード</param>
        /// <returns>DE00判定結果</returns>
        private bool IsDE00(ListItemCode listItemCode)
        {
            // The DE00 family is the combined code plus its three difference codes.
            return listItemCode == ListItemCode.Delta_E00 ||
                   listItemCode == ListItemCode.Diff_E00_C ||
                   listItemCode == ListItemCode.Diff_E00_H ||
                   listItemCode == ListItemCode.Diff_E00_L;
        }

        /// <summary>
        /// DE94Spを判定する
        /// </summary>
        /// <param name="listItemCode">リストアイテムコード</param>
        /// <returns>DE94Sp判定結果</returns>
        private bool IsDE94Sp(ListItemCode listItemCode)
        {
            // Delta_E1994_Special forms a family on its own with one code and three coefficients.
            return listItemCode == ListItemCode.Delta_E1994_Special;
        }

        /// <summary>
        /// 観察条件を取得する
        /// </summary>
        /// <param name="listItems">リストアイテム</param>
        /// <param name="obsIllPrimary">照明１</param>
        /// <param name="obsIllSecondary">照明２</param>
        /// <remarks>観察条件として扱うのは、照明1、照明2のみ（観察条件は3つ以上あり得る）</remarks>
        private void GetObservationConditionItem(IEnumerable<ColorListItem> listItems, out ObservationConditionItem obsIllPrimary, out ObservationConditionItem obsIllSecondary)
        {
            // Both outputs start as null, so the caller can tell whether none, one or two distinct
            // conditions were found.
            obsIllPrimary = null;
            obsIllSecondary = null;

            // Items are examined in the order of listItems, so the Ill1 and Ill2 choice depends on
            // the order of the judge items.
            foreach (var item in listItems)
            {
                // Items are examined until a second, different condition is found. Items without a
                // condition are skipped.
                if (item.ObservationConditionItem != null)
                {
                    if (obsIllPrimary == null)
                    {
                        // Deep copies keep later changes to the returned conditions away from the
                        // items' own conditions.
                        obsIllPrimary = item.ObservationConditionItem.DeepClone();
                        continue;
                    }

                    if (obsIllSecondary == null)
                    {
                        // An item repeating the first condition is skipped, so a later item with a
                        // different condition can still become Ill2.
                        if (obsIllPrimary.Observer == item.ObservationConditionItem.Observer && obsIllPrimary.Illuminant == item.ObservationConditionItem.Illuminant)
                        {
                            continue;
                        }

                        // Two conditions count as different when the observer or the illuminant
                        // differs. Other parts of the condition, such as attached user illuminant
                        // data, are not compared here.
                        obsIllSecondary = item.ObservationConditionItem.DeepClone();
                        // Returning here means any third distinct condition is ignored.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// パラメトリック係数を取得する
        /// </summary>
        /// <param name="calcColorParameters">色差計算パラメータ</param>
        /// <param name="parameter">パラメーター種類</param>
        /// <param name="value">値</param>
        private void TrySetParametricValue(CalcColorParameterCollection calcColorParameters, CalcColorParameterEnum parameter, ref double value)
        {
            // The default stays when the collection has no entry for this parameter.
            if (calcColorParameters.TryGetValue(parameter, out double cmc))
            {
                value = cmc;
            }
        }

        /// <summary>
        /// 上限下限の許容値を取得する
        /// </summary>
        /// <param name="bankTolerance">バンクトレランス</param>
        /// <param name="info">許容差格納情報</param>
        /// <param name="obsIll">照明1</param>
        /// <param name="upperEnable">上限許容差有無</param>
        /// <param name="upperValue">上限許容値</param>
        /// <param name="lowerEnable">下限許容差有無</param>
        /// <param name="lowerValue">下限許容値</param>
        private bool TryGetUpperLowerTolerance(BankTolerance bankTolerance, TOLERANCE_STORING_INFO info, ObservationConditionItem obsIll, ref byte upperEnable, ref short upperValue, ref byte lowerEnable, ref short lowerValue)
        {
            // NaN marks a limit that has not been read. It is never scaled, because a value is
            // used only when its flag is true.
            var lowerToleranceValue = double.NaN;
            var upperToleranceValue = double.NaN;
            var lowerToleranceEnabled = default(bool);
            var upperToleranceEnabled = default(bool);

            // With no tolerance for this code under this condition, the method returns false and
            // leaves all four ref values untouched.
            if (!TryGetTolerance(bankTolerance.Tolerances, info.code, obsIll, out var tolerance))
            {
                return false;
            }

            // Upper/lower tolerances report each side separately. A Norm tolerance has only a
            // distance, which is stored as the upper side while the lower side stays disabled.
            if (tolerance is UpperLowerTolerance upperLowerTolerance)
            {
                lowerToleranceEnabled = TryGetToleranceValue(upperLowerTolerance.Lower, out lowerToleranceValue);
                upperToleranceEnabled = TryGetToleranceValue(upperLowerTolerance.Upper, out upperToleranceValue);
            }
            else if (tolerance is NormTolerance normTolerance)
            {
                upperToleranceEnabled = TryGetToleranceValue(normTolerance.Distance, out upperToleranceValue);
            }

            // Both flags are set on every path past the lookup, replacing whatever flags the
            // caller kept from the previous item.
            upperEnable = (byte)(upperToleranceEnabled ? JobFileFormat.FILE_JOB_TRUE : JobFileFormat.FILE_JOB_FALSE);
            if (upperToleranceEnabled)
            {
                // Scaled and cast to short, which drops the fraction: 1.234 with factor 100 gives
                // 123, and −0.5 with factor 100 gives −50.
                upperValue = (short)(upperToleranceValue * info.timesValue);
            }

            lowerEnable = (byte)(lowerToleranceEnabled ? JobFileFormat.FILE_JOB_TRUE : JobFileFormat.FILE_JOB_FALSE);
            if (lowerToleranceEnabled)
            {
                lowerValue = (short)(lowerToleranceValue * info.timesValue);
            }

            // True when either side is enabled. A tolerance with both sides disabled returns
            // false, and its slot keeps the default.
            return (lowerToleranceEnabled || upperToleranceEnabled);
        }

        /// <summary>
        /// トレランスを取得する
        /// </summary>
        /// <param name="Tolerances">トレランス辞書</param>
        /// <param name="code">リストアイテムコード</param>
        /// <param name="obsIll">照明1</param>
        /// <param name="tolerance">トレランス値</param>
        private bool TryGetTolerance(Dictionary<IListItem, ITolerance> Tolerances, ListItemCode code, ObservationConditionItem obsIll, out ITolerance tolerance)
        {
            // Matches a key that is a color item with this code and an observation condition equal
            // to obsIll, using ObservationConditionItem's Equals.
            var isExist = Tolerances.Where(x => x.Key is ColorListItem listItem && listItem.Id == (int)code && listItem.ObservationConditionItem.Equals(obsIll)).Any();

            if (isExist)
            {
                // When several keys match, the first one in dictionary enumeration order is used.
                tolerance = Tolerances.Where(x => x.Key is ColorListItem listItem && listItem.Id == (int)code && listItem.ObservationConditionItem.Equals(obsIll)).First().Value;
                return isExist;
            }

            // On failure the tolerance is null and the method returns false.
            tolerance = default;
            return isExist;
            
        }

        /// <summary>
        /// 許容差値が有効な場合、真を返す。
        /// </summary>
        /// <param name="toleranceItem">許容値</param>
        /// <param name="toleranceValue">許容差値</param>
        /// <remarks>許容差値が無効な場合、偽を返す。</remarks>
        private bool TryGetToleranceValue(IToleranceItem toleranceItem, out double toleranceValue)
        {

            // The value is NaN whenever the item is disabled.
            toleranceValue = double.NaN;
            if (!toleranceItem.Enabled)
            {
                return false;
            }

            // Enabled items return their raw value, unscaled; scaling is done in
            // TryGetUpperLowerTolerance.
            toleranceValue = toleranceItem.Value;
            return true;
        }

        /// <summary>
        /// 許容差（設定する値を複数保持しているため、こちらに格納）
        /// </summary>
        /// <param name="sourceTolerance">設定元の許容差</param>
        /// <param name="tolerance">設定先の許容差</param>
        private void SetToleranceValue(JobFileFormat.FILE_JOB_TOLERANCE_DATA sourceTolerance, ref JobFileFormat.FILE_JOB_TOLERANCE_DATA tolerance)
        {
            // Copies all four fields whether enabled or not, which is how a default seeds a slot
            // completely.
            tolerance.upperEnable = sourceTolerance.upperEnable;
            tolerance.upperValue = sourceTolerance.upperValue;
            tolerance.lowerEnable = sourceTolerance.lowerEnable;
            tolerance.lowerValue = sourceTolerance.lowerValue;
        }

        /// <summary>
        /// 許容差（NormはNORM下限許容差に保持する）
        /// </summary>
        /// <param name="upperEnable">上限許容差</param>
        /// <param name="upperValue">上限許容値</param>
        /// <param name="lowerEnable">下限許容差</param>
        /// <param name="lowerValue">下限許容値</param>
        /// <param name="tolerance">トレランス値</param>
        private void SetToleranceValue(byte upperEnable, short upperValue, byte lowerEnable, short lowerValue, ref JobFileFormat.FILE_JOB_TOLERANCE_DATA tolerance)
        {
            // Only a side whose flag equals 1 overwrites the slot. A side with any other flag
            // keeps the enable flag and value already in the slot, which is the default unless an
            // earlier write changed it.
            if (upperEnable == 1)
            {
                tolerance.upperEnable = upperEnable;
                tolerance.upperValue = upperValue;
            }

            if (lowerEnable == 1)
            {
                tolerance.lowerEnable = lowerEnable;
                tolerance.lowerValue = lowerValue;
            }
        }
        #endregion

        /// <summary>
        /// ジョブファイルを保存する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        private void SaveJobFile(string filePath)
        {
            // バイナリファイルの書き込み
            try
            {
                // File.Create creates or truncates the file. The BinaryWriter writes numbers
                // little-endian and byte arrays raw with no length prefix; its Unicode encoding
                // applies only to char and string writes, and none are made here. The sections
                // follow as header, steps, images, targets.
                using (var fs = File.Create(filePath))
                using (var bw = new BinaryWriter(fs, Encoding.Unicode))
                {
                    // ヘッダの保存
                    WriteHeader(bw);

                    // ステップ情報の保存
                    WriteStepList(bw);

                    // イメージ情報の保存
                    WriteImageList(bw);

                    // ターゲット情報の保存
                    WriteTargetList(bw);
                }
            }
            catch (ArgumentException)
            {
                // An ArgumentException, for example from a path with invalid characters, becomes
                // the application exception carrying the path.
                throw new WelrevelApplicationException(Resources.ERROR_INVALID_RESULT, filePath);
            }
            catch (IOException)
            {
                // I/O errors, such as a missing directory or a file held open elsewhere, are
                // reported the same way.
                throw new WelrevelApplicationException(Resources.ERROR_INVALID_RESULT, filePath);
            }
            catch (WelrevelApplicationException ex)
            {
                // An application exception raised while writing is rethrown with its message and
                // the path. Exception types not caught here pass through unchanged.
                throw new WelrevelApplicationException(ex.Message, filePath);
            }

        }

        /// <summary>
        /// ヘッダの保存
        /// </summary>
        /// <param name="bw">バイナリファイル用ストリーム</param>
        private void WriteHeader(BinaryWriter bw)
        {
            // Header layout, in order: fileFormatVersion, 10-byte variation, 21-byte job name,
            // loop flag, protect flag, step count, one flag byte per image slot, target count,
            // SIZE_UUID-byte job id.
            bw.Write(_fileHeader.fileFormatVersion);
            bw.Write(_fileHeader.variationCode);
            bw.Write(_fileHeader.jobName);
            bw.Write(_fileHeader.loopEnable);
            bw.Write(_fileHeader.dataProtect);
            bw.Write(_fileHeader.stepNum);
            // Always FILE_JOB_CONST_CM17D_TOTALIMAGE_NUM bytes, however many images the job has.
            bw.Write(_fileHeader.imageSettings);
            bw.Write(_fileHeader.targetCount);
            bw.Write(_fileHeader.jobId);
        }

        /// <summary>
        /// ステップ情報の保存
        /// </summary>
        /// <param name="bw">バイナリファイル用ストリーム</param>
        private void WriteStepList(BinaryWriter bw)
        {
            // One record for each entry of _fileStepList, in the order the steps appeared in
            // StepList.
            foreach (var item in _fileStepList)
            {
                // The write order defines the record layout and differs from the order in which
                // the fields were filled; targetNumber, set early, is written last, after the
                // custom entries.
                bw.Write(item.stepNumber);
                bw.Write(item.stepType);
                bw.Write(item.previousButton);
                bw.Write(item.nextButton);
                bw.Write(item.imageNumber);
                bw.Write(item.measurementMode);
                bw.Write(item.specularComponent);
                bw.Write(item.uv);
                bw.Write(item.measurementArea);
                bw.Write(item.manualMeasNumber);
                bw.Write(item.autoMeasNumber);
                // comment and measurementName are fixed-length byte arrays of SIZE_COMMENT_FILE +
                // 1 and SIZE_MEASUREMENT_NAME + 1 bytes.
                bw.Write(item.comment);
                bw.Write(item.measurementName);

                bw.Write(item.obs1);
                bw.Write(item.ill1);
                bw.Write(item.obs2);
                bw.Write(item.ill2);

                // SIZE_JOB_INDEX short values, since both step builders allocate exactly that
                // many.
                foreach (var custom in item.customs)
                {
                    bw.Write(custom);
                }

                bw.Write(item.targetNumber);
            }
        }

        /// <summary>
        /// イメージ情報の保存
        /// </summary>
        /// <param name="bw">バイナリファイル用ストリーム</param>
        private void WriteImageList(BinaryWriter bw)
        {
            // Image records follow the steps, in the order of jobInfo.ImageList.
            foreach (var item in _fileImageList)
            {
                bw.Write(item.imageNumber);
                // The 21-byte name is followed by SIZE_IMAGE_DATA packed pixel ints, including the
                // zero entries past the bitmap's pixels.
                bw.Write(item.imageName);

                foreach (var colorData in item.colorData)
                {
                    bw.Write(colorData);
                }
            }
        }

        /// <summary>
        /// ターゲット情報の保存
        /// </summary>
        /// <param name="bw">バイナリファイル用ストリーム</param>
        private void WriteTargetList(BinaryWriter bw)
        {
            // Target records follow the images, one per distinct target number, in the order of
            // first reference.
            foreach (var item in _fileTargetList)
            {
                var fileTargetInfo = item;
                // Property fields are written in this order, which differs from the order in which
                // they were assigned; the measurement type, mode, specular, UV, area, opacity and
                // input attribute come before the observer and illuminant pairs.
                bw.Write(fileTargetInfo.property.targetNumber);
                bw.Write(fileTargetInfo.property.targetName);
                bw.Write(fileTargetInfo.property.targetMeasurementType);
                bw.Write(fileTargetInfo.property.targetMeasurementMode);
                bw.Write(fileTargetInfo.property.targetSpecularComponent);
                bw.Write(fileTargetInfo.property.targetUv);
                bw.Write(fileTargetInfo.property.targetMeasurementArea);
                bw.Write(fileTargetInfo.property.targetIsOpacity);
                bw.Write(fileTargetInfo.property.targetInputAttr);
                bw.Write(fileTargetInfo.property.targetObs1);
                bw.Write(fileTargetInfo.property.targetIll1);
                bw.Write(fileTargetInfo.property.targetObs2);
                bw.Write(fileTargetInfo.property.targetIll2);
                bw.Write(fileTargetInfo.property.targetOutput);
                bw.Write(fileTargetInfo.property.targetDataCount);
                bw.Write(fileTargetInfo.property.shortWave);
                bw.Write(fileTargetInfo.property.longWave);
                bw.Write(fileTargetInfo.property.pitch);
                bw.Write(fileTargetInfo.property.measurementYear);
                bw.Write(fileTargetInfo.property.measurementMonth);
                bw.Write(fileTargetInfo.property.measurementDay);
                bw.Write(fileTargetInfo.property.measurementHour);
                bw.Write(fileTargetInfo.property.measurementMinute);
                bw.Write(fileTargetInfo.property.measurementSecond);
                // SIZE_UUID bytes, all zero when the target's UUID had another length.
                bw.Write(fileTargetInfo.property.uuid);

                // Two arrays of SIZE_MEAS_DATA doubles follow: trait 0 data, then trait 1 data.
                for (var j = 0; j < fileTargetInfo.property.targetMeasData1.Length; j++)
                {
                    bw.Write(fileTargetInfo.property.targetMeasData1[j]);
                }

                for (var j = 0; j < fileTargetInfo.property.targetMeasData2.Length; j++)
                {
                    bw.Write(fileTargetInfo.property.targetMeasData2[j]);
                }

                // The gloss value and the warning level close the property part.
                bw.Write(fileTargetInfo.property.targetGuValue);
                bw.Write(fileTargetInfo.property.warningLevel);

                // Two tolerance blocks follow, trait 0 then trait 1, since AddTargetList allocates
                // exactly two.
                for (var j = 0; j < fileTargetInfo.tolerances.Length; j++)
                {
                    WriteToleranceInfo(bw, in fileTargetInfo.tolerances[j]);
                }
            }
        }

        /// <summary>
        /// トレランス情報の保存
        /// </summary>
        /// <param name="bw">バイナリファイル用ストリーム</param>
        /// <param name="toleranceInfo">トレランス情報</param>
        private void WriteToleranceInfo(BinaryWriter bw, in JobFileFormat.FILE_JOB_TOLERANCE_INFO toleranceInfo)
        {
            // Tolerance block layout: V100 Ill1 slots, V100 Ill2 slots, the eleven parametric
            // coefficients, Ganz Ill1 and Ill2, then K/S strength, stain test and FCM2 for Ill1,
            // then the same three for Ill2.
            for (var i = 0; i < toleranceInfo.toleranceDataV100Ill1.Length; i++)
            {
                WriteToleranceData(bw, in toleranceInfo.toleranceDataV100Ill1[i]);
            }

            for (var i = 0; i < toleranceInfo.toleranceDataV100Ill2.Length; i++)
            {
                WriteToleranceData(bw, in toleranceInfo.toleranceDataV100Ill2[i]);
            }

            // Coefficients are written by family, CMC, DE94, DE00 and DE94 special, each as l, c
            // and then h where the family has it.
            bw.Write(toleranceInfo.parametricCMC_l);
            bw.Write(toleranceInfo.parametricCMC_c);
            bw.Write(toleranceInfo.parametricDE94_l);
            bw.Write(toleranceInfo.parametricDE94_c);
            bw.Write(toleranceInfo.parametricDE94_h);
            bw.Write(toleranceInfo.parametricDE00_l);
            bw.Write(toleranceInfo.parametricDE00_c);
            bw.Write(toleranceInfo.parametricDE00_h);
            bw.Write(toleranceInfo.parametricDE94Sp_l);
            bw.Write(toleranceInfo.parametricDE94Sp_c);
            bw.Write(toleranceInfo.parametricDE94Sp_h);


            // Ganz is written as Ill1 then Ill2, while the three groups after it are written as
            // all Ill1 groups and then all Ill2 groups; changing either order changes the file
            // layout.
            for (var i = 0; i < toleranceInfo.toleranceDataGanzIll1.Length; i++)
            {
                WriteToleranceData(bw, in toleranceInfo.toleranceDataGanzIll1[i]);
            }

            for (var i = 0; i < toleranceInfo.toleranceDataGanzIll2.Length; i++)
            {
                WriteToleranceData(bw, in toleranceInfo.toleranceDataGanzIll2[i]);
            }

            for (var i = 0; i < toleranceInfo.toleranceDataKsStrengthIll1.Length; i++)
            {
                WriteToleranceData(bw, in toleranceInfo.toleranceDataKsStrengthIll1[i]);
            }

            for (var i = 0; i < toleranceInfo.toleranceDataStainTestIll1.Length; i++)
            {
                WriteToleranceData(bw, in toleranceInfo.toleranceDataStainTestIll1[i]);
            }

            for (var i = 0; i < toleranceInfo.toleranceDataFCM2Ill1.Length; i++)
            {
                WriteToleranceData(bw, in toleranceInfo.toleranceDataFCM2Ill1[i]);
            }

            for (var i = 0; i < toleranceInfo.toleranceDataKsStrengthIll2.Length; i++)
            {
                WriteToleranceData(bw, in toleranceInfo.toleranceDataKsStrengthIll2[i]);
            }

            for (var i = 0; i < toleranceInfo.toleranceDataStainTestIll2.Length; i++)
            {
                WriteToleranceData(bw, in toleranceInfo.toleranceDataStainTestIll2[i]);
            }

            for (var i = 0; i < toleranceInfo.toleranceDataFCM2Ill2.Length; i++)
            {
                WriteToleranceData(bw, in toleranceInfo.toleranceDataFCM2Ill2[i]);
            }
        }

        /// <summary>
        /// トレランスの保存
        /// </summary>
        /// <param name="bw">バイナリファイル用ストリーム</param>
        /// <param name="tolerance">トレランス</param>
        private void WriteToleranceData(BinaryWriter bw, in JobFileFormat.FILE_JOB_TOLERANCE_DATA tolerance)
        {
            // Each slot is written as upper flag, upper value, lower flag, lower value.
            bw.Write(tolerance.upperEnable);
            bw.Write(tolerance.upperValue);
            bw.Write(tolerance.lowerEnable);
            bw.Write(tolerance.lowerValue);
        }
        #region ユーザー照明データ

        /// <summary>
        /// ユーザー照明のスペクトラム値が同じかどうかチェックする
        /// </summary>
        /// <param name="userIlluminantDocumentData">ユーザー照明データ</param>
        /// <param name="sensorUserIlluminantData">センサに保存されているユーザー照明情報</param>
        /// <returns></returns>
        private bool IsSameValueUserIlluminantData(UserIlluminantDocumentData userIlluminantDocumentData, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // Collects the spectrum values of the document's data list in their order.
            var userIlluminantDocumentDatas = userIlluminantDocumentData.DataList.Select(x => x.Spectrum).ToArray();

            // Different counts mean different illuminants. Two empty spectra compare as equal.
            if (userIlluminantDocumentDatas.Length != sensorUserIlluminantData.Data.Length)
            {
                return false;
            }

            for (var i = 0; i < sensorUserIlluminantData.Data.Length; i++)
            {
                // Values must be exactly equal at every position. No tolerance is allowed, and the
                // same values in another order do not match.
                if (userIlluminantDocumentDatas[i] != sensorUserIlluminantData.Data[i])
                {
                    return false;
                }
            }

            return true;
        }
        #endregion


        #region 必須実装の抽象メソッド

        /// <summary>
        /// JobFileStepOperationの個別情報を構築する
        /// </summary>
        /// <param name="measurement">観察条件リスト</param>
        /// <param name="fileStepInfo">JobFileStepOperationの個別情報 </param>
        protected abstract void SetOperationInfo(in IMeasurementCondition measurement, ref JobFileFormat.FILE_JOBINFO_STEP fileStepInfo);

        /// <summary>
        /// JobFileStepResultの個別情報を構築する
        /// </summary>
        /// <param name="stepResult">ジョブ測定結果ステップ情報</param>
        /// <param name="fileStepInfo">JobFileStepResultの個別情報 </param>
        protected abstract void SetResultInfo(in JobStepResult stepResult, ref JobFileFormat.FILE_JOBINFO_STEP fileStepInfo);

        /// <summary>
        /// ターゲット測定情報を構築する
        /// </summary>
        /// <param name="target">テストターゲット・トレランス</param>
        /// <param name="fileTargetProperty">FILE_JOB_TARGET_PROPERTY</param>
        protected abstract void SetTargetMeasurementInfo(in Target target, ref JobFileFormat.FILE_JOB_TARGET_PROPERTY fileTargetProperty);

        /// <summary>
        /// グループトレイトを生成する
        /// </summary>
        /// <param name="target">ターゲットデータ</param>
        /// <returns>グループトレイトのリスト</returns>
        protected abstract List<GroupTrait> CreateGroupTraits(in Target target);

        #endregion
    }
}
