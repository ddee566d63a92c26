using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// 分光分布Collection親情報のオブジェクトバインド定義クラス
    /// </summary>
    public class SpectrumCollectionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "SpectrumCollectionDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名から分光分布Collection親情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // The short assembly name must match exactly. Otherwise false is returned with t null
            // so other binders can try.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // The null check is skipped, so a null name throws here. "N.SpectrumCollectionDTO_V1"
            // reduces to "SpectrumCollectionDTO_V1".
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

            // This is a prefix match and a case-sensitive comparison.
            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            t = typeof(SpectrumCollectionDTO_V1);
            // All accepted names bind to the only version, V1.
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpectrumCollectionDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
