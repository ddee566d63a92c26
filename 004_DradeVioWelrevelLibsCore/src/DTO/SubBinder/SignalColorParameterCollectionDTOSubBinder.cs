using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// シグナルカラーパラメータCollection親情報のオブジェクトバインド定義クラス
    /// </summary>
    public class SignalColorParameterCollectionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "SignalColorParameterCollectionDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名からシグナルカラーパラメータCollection親情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // Binding is restricted to the short name of the assembly holding this binder.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // "A.B.SignalColorParameterCollectionDTO_V1" reduces to
            // "SignalColorParameterCollectionDTO_V1". "A+B+C" reduces to "B".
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

            // This is an ordinal prefix test against "SignalColorParameterCollectionDTO".
            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            t = typeof(SignalColorParameterCollectionDTO_V1);
            // With only V1 defined, every accepted prefix maps to it.
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SignalColorParameterCollectionDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
