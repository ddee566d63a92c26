/*
 * Represents the opacity backing setting as one of exactly two shared instances, WhiteBack and
 * BlackBack, each with a fixed code and Component scope. Reading runs from FromDTO, which checks
 * the version, to FromDTO_V1, which checks the concrete class, to CreateOpacity, which maps the
 * enum to a shared instance. Writing always produces an OpacityBackingDTO_V1, which that same path
 * reads back. The display text comes from a resource table keyed by the enum, and it also serves
 * as the group trait string.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// オパシティ裏当てプロパティ
    /// </summary>
    public class OpacityBacking : PropertyBase<OpacityBackingEnum>, IGroupTraitable
    {
        /// <summary>
        /// プロパティコードは PropertyCode.OpacityBacking に固定
        /// プロパティスコープは PropertyScope.Component に固定
        /// </summary>
        /// <param name="value"></param>
        private OpacityBacking(OpacityBackingEnum value)
            : base(PropertyCode.OpacityBacking, PropertyScope.Component, value)
        {
        }

        /// <summary> シングルトン </summary>
        public static readonly OpacityBacking WhiteBack = new OpacityBacking(OpacityBackingEnum.WhiteBack);
        /// <summary> シングルトン </summary>
        public static readonly OpacityBacking BlackBack = new OpacityBacking(OpacityBackingEnum.BlackBack);

        /// <summary> IDStringディクショナリ </summary>
        private static readonly Dictionary<OpacityBackingEnum, IDString> _idsDictionary =
            new Dictionary<OpacityBackingEnum, IDString>()
        {
            { OpacityBackingEnum.WhiteBack, Resources.DA_00306 },
            { OpacityBackingEnum.BlackBack, Resources.DA_00307 },
        };

        /// <summary> 表示文字列 </summary>
        public override string DispString
        {
            get
            {
                // The constructor is private and is called only for the two static instances, so
                // Value is always WhiteBack or BlackBack. That makes the assertion hold for every
                // instance and keeps the lookup below from missing.
                Infrastructure.WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value), Resources.EC_02002, Resources.DA_00260);
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        /// <summary>
        /// DTO から プロパティへ変換
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static OpacityBacking FromDTO(IOpacityBackingDTO dto)
        {
            if (dto is null)
            {
                throw new InvalidReadDataApplicationException(Resources.MA_00015);
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            // Any version other than 1 is rejected here, so a new DTO version needs its own branch
            // and reader.
            throw new NotImplementedException();
        }

        /// <summary>
        /// プロパティを DTO クラスへ変換する
        /// </summary>
        /// <returns></returns>
        public IOpacityBackingDTO ToDTO()
        {
            return new OpacityBackingDTO_V1(ID, Scope, Value);
        }

        /// <summary>
        /// プロパティを IPropertyDTO クラスへ変換する
        /// </summary>
        /// <returns></returns>
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }

        #region privateメソッド

        /// <summary>
        /// DTO から プロパティへ変換
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>プロパティ</returns>
        private static OpacityBacking FromDTO_V1(IOpacityBackingDTO dto)
        {
            // The version number alone is not enough: a version 1 DTO must also be the
            // OpacityBackingDTO_V1 class, or reading fails with
            // InvalidReadDataApplicationException.
            if (!(dto is OpacityBackingDTO_V1 model))
            {
                throw new InvalidReadDataApplicationException(Resources.DA_00300);
            }

            return CreateOpacity(model.Value);
        }

        /// <summary>
        /// プロパティを生成する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>プロパティ</returns>
        private static OpacityBacking CreateOpacity(OpacityBackingEnum value)
        {
            // Mapping to the static fields keeps the two-instance rule, so properties read from
            // data can be compared by reference with WhiteBack and BlackBack.
            switch (value)
            {
                case OpacityBackingEnum.WhiteBack:
                    return WhiteBack;
                case OpacityBackingEnum.BlackBack:
                    return BlackBack;
                default:
                    // An enum value outside the two named members, such as a stored integer with
                    // no matching member, throws ArgumentException with that value formatted into
                    // the message.
                    throw new ArgumentException(string.Format(Resources.DA_00208, value));
            }
        }

        #endregion

        /// <summary> グループ特性表示文字 </summary>
        public string DispGroupTraitString()
        {
            return DispString;
        }
    }
}
