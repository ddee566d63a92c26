/*
 * Selects the CalcColorParameterCollection DTO class for deserializing a type named in the core
 * assembly. TryBindToType declines other assembly names and reduces the full type name to a short
 * name. That short name is the segment after the first '+', or else the text after the last dot.
 * Every short name beginning with BaseTypeName is bound to CalcColorParameterCollectionDTO_V1, the
 * only class this binder ever returns.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;
using Infra = DradeVio.Welrevel.Libs.Infrastructure;
#region using Core

using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Core;

#endregion

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class CalcColorParameterCollectionDTOSubBinder : Infra.IWelrevelSerializationSubBinder
    {
         /// <summary>
         /// The one assembly name accepted, assigned once in the constructor.
         /// </summary>
         private String _assemblyName;

        /// <summary>
        /// バインドするクラスのベースクラスの名前
        /// </summary>
        public String BaseTypeName
        {
            get { return "CalcColorParameterCollectionDTO"; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalcColorParameterCollectionDTOSubBinder()
        {
            //AssemblyNameを取得
            _assemblyName = "DradeVio.Welrevel.Libs.Core";
        }

        /// <summary>
        /// バインド用クラス取得処理
        /// </summary>
        /// <param name="assemblyName">アセンブリ名</param>
        /// <param name="typeFullName">フルパスの型文字列</param>
        /// <param name="t">要求されたデシリアライズクラス</param>
        /// <returns>true: バインド成功、false: バインド失敗</returns>
        public Boolean TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // Every false return leaves t null.
            t = null;
            //呼出元のアセンブリチェック
            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName = typeFullName;

            //バージョン違いのクラスを判別
            if (typeName.Contains('+'))
            {
                // "Outer+CalcColorParameterCollectionDTO_V1" reduces to
                // "CalcColorParameterCollectionDTO_V1".
                typeName = typeName.Split('+')[1];
            }
            else
            {
                // A dotted name without '+' reduces to its last segment.
                typeName = typeName.Split('.').Last();
            }

            //ベースクラスの名前であるかを確認
            if (!typeName.StartsWith(BaseTypeName))
            {
                // "CalcColorParameterDTO_V1" fails this check, because its text diverges from the
                // base name after "CalcColorParameter".
                return false;
            }

            //対象クラスはベースクラスなので、ここは判定しない

            //バージョン1クラスをデシリアライズ対象に指定
            t = typeof(CalcColorParameterCollectionDTO_V1);
            // Every accepted short name binds to V1 without any version comparison.
            return true;
        }
    }
}
