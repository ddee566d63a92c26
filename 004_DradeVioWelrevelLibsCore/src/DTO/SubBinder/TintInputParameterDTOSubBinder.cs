using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// 色調検索条件情報のオブジェクトバインド定義クラス
    /// </summary>
    public class TintInputParameterDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "TintInputParameterDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名から色調検索条件情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // Binding requires the short assembly name captured at construction, compared
            // ordinally.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // "X.TintInputParameterDTO_V1" becomes "TintInputParameterDTO_V1". Nested names keep
            // the second '+' segment.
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

            // The name must start with TintInputParameterDTO, case-sensitive.
            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            t = typeof(TintInputParameterDTO_V1);
            // Only one version exists, so every accepted name maps to V1.
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TintInputParameterDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
