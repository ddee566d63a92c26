using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// 楕円の橋情報DTOのオブジェクトバインド定義クラス
    /// </summary>
    public class ToleranceEllipseItemDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "ToleranceEllipseItemDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名から楕円の橋情報DTOのオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // Exact short assembly name equality is required.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // "Ns.ToleranceEllipseItemDTO_V2" becomes "ToleranceEllipseItemDTO_V2". For "A+B+C"
            // only "B" is used.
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

            // This is an ordinal prefix check against "ToleranceEllipseItemDTO".
            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            if (targetName == nameof(ToleranceEllipseItemDTO_V1))
            {
                // Only the exact V1 name binds to the older type.
                t = typeof(ToleranceEllipseItemDTO_V1);
                return true;
            }

            // All remaining prefixed names, including the base name alone, bind to V2. Insert
            // newer versions before this fallback.
            t = typeof(ToleranceEllipseItemDTO_V2);
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ToleranceEllipseItemDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
