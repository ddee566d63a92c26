using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// シグナルカラーファイル情報のオブジェクトバインド定義クラス
    /// </summary>
    public class SignalColorFileInfoDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "SignalColorFileInfoDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名からシグナルカラーファイル情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // The short assembly name is compared ordinally; any other name rejects the record.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // typeFullName is assumed non-null. "Outer+SignalColorFileInfoDTO_V1" yields
            // "SignalColorFileInfoDTO_V1", and a plain dotted name yields its last segment.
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
            if (targetName == nameof(SignalColorFileInfoDTO_V1))
            {
                // An exact V1 name keeps the old layout.
                t = typeof(SignalColorFileInfoDTO_V1);
                return true;
            }

            // The base name alone, V2, and any other suffix beginning with SignalColorFileInfoDTO
            // all bind here. Newer versions must be checked before this line.
            t = typeof(SignalColorFileInfoDTO_V2);
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SignalColorFileInfoDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
