/*
 * Maps a serialized assembly and type name onto SpectrumDTO_V1 or SpectrumDTO_V2 so stored
 * spectrum records load into the matching class. The constructor captures this assembly's short
 * name. TryBindToType first requires that name, then reduces the type name to its simple form,
 * checks the "SpectrumDTO" prefix and picks a version.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// 分光分布情報のオブジェクトバインド定義クラス
    /// </summary>
    public class SpectrumDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "SpectrumDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名から分光分布情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // The exact short assembly name is required.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            // Both branches below overwrite targetName; "Ns.Outer+SpectrumDTO_V1" becomes
            // "SpectrumDTO_V1" through the '+' branch.
            string targetName = typeFullName;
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

            // "SpectrumCollectionDTO" fails this prefix test, so collection records are not
            // claimed here.
            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            if (targetName == nameof(SpectrumDTO_V1))
            {
                t = typeof(SpectrumDTO_V1);
                return true;
            }

            // Every other name that passes the prefix lands here, so "SpectrumDTO_V2" and a plain
            // "SpectrumDTO" both bind to V2.
            t = typeof(SpectrumDTO_V2);
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpectrumDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
