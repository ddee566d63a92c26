using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// サンプル情報のオブジェクトバインド定義クラス
    /// </summary>
    public class SampleDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "SampleDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名からサンプル情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // The caller's assembly name must equal the short name captured in the constructor. A
            // mismatch returns false with t left null.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // Nested names keep the part after the '+', and plain names keep the part after the
            // last dot. "N.SampleDTO_V1" gives "SampleDTO_V1".
            if (typeFullName.Contains('+'))
            {
                // ネストされた親情報であれば親情報側の型名を使用するように加工する　(例： A+B => B)
                targetName = typeFullName.Split('+')[1];
            }
            else
            {
                // 一つ下の階層の型名のみ使用するように加工する　(例： A.B.C => C)
                targetName = typeFullName.Split('.').Last();
            }

            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            if (targetName == nameof(SampleDTO_V1))
            {
                // Only an exact SampleDTO_V1 match is bound to the older type.
                t = typeof(SampleDTO_V1);
                return true;
            }

            // Every other prefixed name falls through to V2, so the newest version must stay last.
            t = typeof(SampleDTO_V2);
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SampleDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
