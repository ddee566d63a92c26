using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// プロファイル検索条件情報のオブジェクトバインド定義クラス
    /// </summary>
    public class ProfileInputParameterDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "ProfileInputParameterDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名からプロファイル検索条件情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // The short assembly name must match exactly. Otherwise the name is left to other
            // binders.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // "A.B.ProfileInputParameterDTO_V2" becomes "ProfileInputParameterDTO_V2". "A+B"
            // becomes "B". Only the second '+' segment is kept.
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
            if (targetName == nameof(ProfileInputParameterDTO_V1))
            {
                // Only the exact name ProfileInputParameterDTO_V1 reaches V1.
                t = typeof(ProfileInputParameterDTO_V1);
                return true;
            }

            // Any other name with the prefix goes to V2, including the bare base name and any
            // unlisted suffix. A new version needs its own check above this line.
            t = typeof(ProfileInputParameterDTO_V2);
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProfileInputParameterDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
