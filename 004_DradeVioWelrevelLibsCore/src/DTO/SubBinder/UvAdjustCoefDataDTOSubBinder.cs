using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// UV補正情報のオブジェクトバインド定義クラス
    /// </summary>
    public class UvAdjustCoefDataDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "UvAdjustCoefDataDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名からUV補正情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // The short assembly name is compared ordinally, and any mismatch returns false with t
            // null.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // "Ns.UvAdjustCoefDataDTO_V1" becomes "UvAdjustCoefDataDTO_V1". "Outer+X" becomes "X".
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

            // The name must begin with UvAdjustCoefDataDTO, case-sensitive.
            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            if (targetName == nameof(UvAdjustCoefDataDTO_V1))
            {
                // Only the exact V1 name reaches the older type.
                t = typeof(UvAdjustCoefDataDTO_V1);
                return true;
            }

            // All other prefixed names become V2. A newer version needs its own check before this
            // fallback.
            t = typeof(UvAdjustCoefDataDTO_V2);
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UvAdjustCoefDataDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
