/*
 * Selects the BankTolerance DTO class for deserializing a type named in the core assembly.
 * TryBindToType rejects other assembly names. It reduces the full type name to the part after the
 * first '+', or otherwise to the part after the last dot. Any short name starting with
 * BaseTypeName binds to BankToleranceDTO_V1, which is the only class this binder returns.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;
using Infra = DradeVio.Welrevel.Libs.Infrastructure;
#region using Core

using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core;

#endregion

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class BankToleranceDTOSubBinder : Infra.IWelrevelSerializationSubBinder
    {
         /// <summary>
         /// The single accepted assembly name, fixed in the constructor.
         /// </summary>
         private String _assemblyName;

        /// <summary>
        /// バインドするクラスのベースクラスの名前
        /// </summary>
        public String BaseTypeName
        {
            get { return "BankToleranceDTO"; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BankToleranceDTOSubBinder()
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
            // t stays null on every path that returns false.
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
                // For "Outer+BankToleranceDTO_V1" this gives "BankToleranceDTO_V1".
                typeName = typeName.Split('+')[1];
            }
            else
            {
                // For "DradeVio.Welrevel.Libs.Core.DTO.BankToleranceDTO_V1" this gives
                // "BankToleranceDTO_V1".
                typeName = typeName.Split('.').Last();
            }

            //ベースクラスの名前であるかを確認
            if (!typeName.StartsWith(BaseTypeName))
            {
                // The match is by prefix only, so "BankToleranceDTO_V2" still passes this check.
                return false;
            }

            //対象クラスはベースクラスなので、ここは判定しない

            //バージョン1クラスをデシリアライズ対象に指定
            t = typeof(BankToleranceDTO_V1);
            // No version is compared here: any name that passed the prefix check, including
            // "BankToleranceDTO_V2", binds to V1.
            return true;
        }
    }
}
