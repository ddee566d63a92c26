using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// ユーザー演算子情報のオブジェクトバインド定義クラス
    /// </summary>
    public class UserEquationDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "UserEquationDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名からユーザー演算子情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // Binding is limited to the short name of this binder's assembly.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // "Ns.UserEquationDTO_V2" becomes "UserEquationDTO_V2". For a nested name, the segment
            // after the first '+' is used.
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

            // This is a case-sensitive prefix check on "UserEquationDTO".
            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            if (targetName == nameof(UserEquationDTO_V1))
            {
                // Exact V1 names keep the oldest layout.
                t = typeof(UserEquationDTO_V1);
                return true;
            }

            if (targetName == nameof(UserEquationDTO_V2))
            {
                // Exact V2 names keep the middle layout. Because the checks are exact, their order
                // does not change the result for these two.
                t = typeof(UserEquationDTO_V2);
                return true;
            }

            // The base name alone, V3, and any unlisted suffix all fall through to V3, so the
            // newest version must stay last.
            t = typeof(UserEquationDTO_V3);
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserEquationDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
