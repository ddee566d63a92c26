/*
 * Selects the CalcColorParameter DTO class for deserializing a type named in the core assembly.
 * TryBindToType declines other assembly names and shortens the full type name. It keeps the
 * segment after the first '+', or else the text after the last dot. Any short name beginning with
 * BaseTypeName is bound to CalcColorParameterDTO_V1, the only class this binder returns.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;
using Infra = DradeVio.Welrevel.Libs.Infrastructure;
#region using Core

using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core;

#endregion

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class CalcColorParameterDTOSubBinder : Infra.IWelrevelSerializationSubBinder
    {
         /// <summary>
         /// The single accepted assembly name, set in the constructor.
         /// </summary>
         private String _assemblyName;

        /// <summary>
        /// バインドするクラスのベースクラスの名前
        /// </summary>
        public String BaseTypeName
        {
            get { return "CalcColorParameterDTO"; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalcColorParameterDTOSubBinder()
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
            // t stays null on every false return.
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
                // For example, "Outer+CalcColorParameterDTO_V1" reduces to
                // "CalcColorParameterDTO_V1".
                typeName = typeName.Split('+')[1];
            }
            else
            {
                // A dotted name without '+' keeps only its last segment.
                typeName = typeName.Split('.').Last();
            }

            //ベースクラスの名前であるかを確認
            if (!typeName.StartsWith(BaseTypeName))
            {
                // "CalcColorParameterCollectionDTO_V1" is rejected here, because it does not start
                // with "CalcColorParameterDTO".
                return false;
            }

            //対象クラスはベースクラスなので、ここは判定しない

            //バージョン1クラスをデシリアライズ対象に指定
            t = typeof(CalcColorParameterDTO_V1);
            // Every name that passes the prefix check binds to V1, whatever version suffix it
            // carries.
            return true;
        }
    }
}
