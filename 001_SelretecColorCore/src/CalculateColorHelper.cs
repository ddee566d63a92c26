using System.Runtime.InteropServices;

namespace Selretec.ColorCore
{
    /// <summary>
    /// 色彩計算ヘルパークラス
    /// </summary>
    public static class CalculateColorHelper
    {
        #region SpectralData
        /// <summary>
        /// 分光データセット用Struct
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public unsafe struct DataInfo
        {
            /// <summary>
            /// 測定：0, 反射率：1, 透過率：2
            /// </summary>
            public short DataType;

            /// <summary>
            /// 開始波長
            /// </summary>
            public short StartingWavelength;

            /// <summary>
            /// 終了波長
            /// </summary>
            public short EndingWavelength;

            /// <summary>
            /// 分解能
            /// </summary>
            public short WavelengthPitch;

            /// <summary>
            /// 波長波長0~1 or 0~100
            /// </summary>
            public double* SpectralData;

            /// <summary>
            /// 分光データセット用Struct
            /// </summary>
            /// <param name="datatype">DataType:測定：0, 反射率：1, 透過率：2</param>
            /// <param name="startingWavelength">開始波長</param>
            /// <param name="endingWavelength">終了波長</param>
            /// <param name="pitch">分解能</param>
            /// <param name="p">分光データポインター</param>
            public DataInfo(short datatype, short startingWavelength, short endingWavelength, short pitch, double* p) {
                // A struct constructor in this language version must assign every field before it
                // returns, so a field added to DataInfo also needs an assignment here. The fields
                // are assigned in the same order they are declared, which is the order the
                // sequential layout passes them to native code.
                this.DataType = datatype;
                this.StartingWavelength = startingWavelength;
                this.EndingWavelength = endingWavelength;
                this.WavelengthPitch = pitch;
                // Only the raw address is stored. DataInfo does not own or copy the doubles, so
                // the array must stay pinned (for example, inside a fixed block) and alive for as
                // long as native code reads this struct. Otherwise the garbage collector may move
                // or free it.
                this.SpectralData = p;
            }
        }
        #endregion
        #region UserIlluminat
        /// <summary>
        /// ユーザーイルミナント用Struct
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public unsafe struct CalcUserIlluminantData
        {
            /// <summary>
            /// 使用する光源を選択
            /// </summary>
            public short bu;

            /// <summary>
            /// 開始波長
            /// </summary>
            public short wl_sp;

            /// <summary>
            /// 終了波長
            /// </summary>
            public short wl_ep;

            /// <summary>
            /// 波長分解能
            /// </summary>
            public short wl_pitch;

            /// <summary>
            /// 分光データへのポインター
            /// </summary>
            public double* p_data;
        }
        #endregion
        #region NativeMethodProcotol
        /// <summary>
        /// This attribute applies to ColorResult below, because the #region directive between them
        /// does not separate an attribute from its target. It fixes ColorResult to sequential
        /// layout with 4-byte packing, so each double may start on a 4-byte boundary rather than an
        /// 8-byte one. Removing or moving this line would change the field offsets the native side
        /// reads. The same applies to reordering fields or changing the CharValue SizeConst of 32,
        /// since ByValTStr makes that text an inline, fixed-length character buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        #region ColorResult
        /// <summary>
        /// 所定の色情報
        /// </summary>
        public struct ColorResult
        {
            /// <summary>
            /// Key
            /// </summary>
            public int Id;

            /// <summary>
            /// 結果の型定義
            /// </summary>
            public int TypeOutput;

            /// <summary>
            /// 色情報
            /// </summary>
            public double ResultValue;

            /// <summary>
            /// 色情報 CharValを示す場合
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string CharValue;

            /// <summary>
            /// 良否判定
            /// </summary>
            public int Judge;

            /// <summary>
            /// 良否判定使用OK
            /// </summary>
            public int JudgeEnable;

            /// <summary>
            /// 判定の下限値
            /// </summary>
            public double JudgeLower;

            /// <summary>
            /// 判定の上限値
            /// </summary>
            public double JudgeUpper;
        }

        /// <summary>
        /// 表示結果情報
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct ItemProp
        {
            /// <summary>
            /// Key
            /// </summary>
            public int ItemId;

            /// <summary>
            /// ResourceStringTableに使用する識別コード
            /// </summary>
            public int StringId;
        }
        #endregion
        /// <summary>
        /// 使用可能なアイテム用Struct
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct AvailableItem
        {
            /// <summary>
            /// Key
            /// </summary>
            public int ColorId;

            /// <summary>
            /// アイテム名の識別子
            /// </summary>
            public int StringId;

            /// <summary>
            /// 小数点位置を切り上げを行う値
            /// </summary>
            public int Digit;

            /// <summary>
            /// 固定２のオブザーバ
            /// </summary>
            public short IsFixedObserver;

            /// <summary>
            /// 固定２の光源
            /// </summary>
            public short IsFixedIlluminant;

            /// <summary>
            /// 判定機能用を制限する場合の上限値
            /// </summary>
            public double UpperLimit;

            /// <summary>
            /// 判定機能用を制限する場合の下限値
            /// </summary>
            public double LowerLimit;

            /// <summary>
            /// その他色差で使用する基準色光の上限値の初期値
            /// </summary>
            public double UpperLimitDefaultValue;

            /// <summary>
            /// その他色差で使用する基準色光の下限値の初期値
            /// </summary>
            public double LowerLimitDefaultValue;
        }
        #endregion
    }
}
