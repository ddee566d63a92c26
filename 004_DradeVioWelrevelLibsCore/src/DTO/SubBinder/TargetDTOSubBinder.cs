using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// ターゲット情報のオブジェクトバインド定義クラス
    /// </summary>
    public class TargetDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "TargetDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名からターゲット情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // A different assembly name returns false, leaving t null.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // "Ns.TargetDTO_V1" becomes "TargetDTO_V1". "Outer+TargetDTO_V2" becomes
            // "TargetDTO_V2".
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

            // This is a case-sensitive prefix test on "TargetDTO".
            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            if (targetName == nameof(TargetDTO_V1))
            {
                // Only an exact V1 match keeps the old layout.
                t = typeof(TargetDTO_V1);
                return true;
            }

            // The default is V2, covering the bare base name and any unlisted suffix, so the
            // newest version must be the fallback.
            t = typeof(TargetDTO_V2);
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TargetDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
