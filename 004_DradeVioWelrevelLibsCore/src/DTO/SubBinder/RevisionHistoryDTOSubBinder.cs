using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// リビジョン情報のオブジェクトバインド定義クラス
    /// </summary>
    public class RevisionHistoryDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "RevisionHistoryDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名からリビジョン情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // Names from any other assembly are rejected before any parsing.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // Type names are reduced to their last dot segment, or to the segment after the first
            // '+'. For example, "X.Y.RevisionHistoryDTO_V1" becomes "RevisionHistoryDTO_V1".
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

            // This is a case-sensitive prefix check against "RevisionHistoryDTO".
            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            t = typeof(RevisionHistoryDTO_V1);
            // Only one version exists, so every name with the prefix maps to V1.
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RevisionHistoryDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
