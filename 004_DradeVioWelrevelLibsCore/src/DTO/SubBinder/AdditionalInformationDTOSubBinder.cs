/*
 * Selects the concrete AdditionalInformation DTO class for deserializing a type named in the core
 * assembly. TryBindToType declines any assembly other than the one fixed in the constructor. It
 * then cuts the full type name down to a short name and accepts only short names that begin with
 * BaseTypeName. A short name exactly equal to the V1 class name binds to
 * AdditionalInformationDTO_V1, and every other accepted name binds to AdditionalInformationDTO_V2.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;
using Infra = DradeVio.Welrevel.Libs.Infrastructure;
#region using Core

using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core;

#endregion

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class AdditionalInformationDTOSubBinder : Infra.IWelrevelSerializationSubBinder
    {
         /// <summary>
         /// The only assembly name this binder accepts; the constructor sets it once and nothing
         /// changes it afterwards.
         /// </summary>
         private String _assemblyName;

        /// <summary>
        /// バインドするクラスのベースクラスの名前
        /// </summary>
        public String BaseTypeName
        {
            get { return "AdditionalInformationDTO"; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AdditionalInformationDTOSubBinder()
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
            // Setting t to null first means every false return leaves t null.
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
                // Only the segment after the first '+' is kept, so
                // "Outer+AdditionalInformationDTO_V1" becomes "AdditionalInformationDTO_V1".
                typeName = typeName.Split('+')[1];
            }
            else
            {
                // Without '+', the text after the last dot is kept, so
                // "DradeVio.Welrevel.Libs.Core.DTO.AdditionalInformationDTO_V2" becomes
                // "AdditionalInformationDTO_V2".
                typeName = typeName.Split('.').Last();
            }

            //ベースクラスの名前であるかを確認
            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            //対象クラスはベースクラスなので、ここは判定しない

            //バージョン1クラスをデシリアライズ対象に指定
            if (typeName == "AdditionalInformationDTO_V1")
            {
                t = typeof(AdditionalInformationDTO_V1);
                return true;
            }

            // This is the fallback for any accepted name other than the exact V1 name, such as
            // "AdditionalInformationDTO" or "AdditionalInformationDTO_V3", which all bind to V2.
            t = typeof(AdditionalInformationDTO_V2);
            return true;
        }
    }
}
