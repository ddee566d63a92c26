using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// 物性値Collection親情報のオブジェクトバインド定義クラス
    /// </summary>
    public class PhysicalPropertiesCollectionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>アセンブリ名</summary>
        private string _assemblyName;

        /// <summary>
        /// 簡易シリアライズ対象クラス名
        /// </summary>
        public string BaseTypeName => "PhysicalPropertiesCollectionDTO";

        /// <summary>
        /// [簡易シリアライズ用]型名から物性値Collection親情報のオブジェクトバインド対象の型を解決する
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">型名</param>
        /// <param name="t">解決した型</param>
        /// <returns>解決可否</returns>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // Only records written under this library's short assembly name are bound. The
            // comparison is ordinal and case-sensitive.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string targetName = typeFullName;
            // typeFullName must not be null, because Contains would throw. For
            // "Ns.Outer+Inner+Leaf" the second segment, "Inner", is used.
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

            // This is a prefix match, so both PhysicalPropertiesCollectionDTO and
            // PhysicalPropertiesCollectionDTO_V1 pass.
            if (!targetName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // ここから設定対象のバージョン毎編集エリア
            // 判定順が早い方に新の定義を記載してください
            t = typeof(PhysicalPropertiesCollectionDTO_V1);
            // Every accepted name resolves to the single V1 type.
            return true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PhysicalPropertiesCollectionDTOSubBinder()
        {
            /// アセンブリ名は本クラスの型から取得する
            this._assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
