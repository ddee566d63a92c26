/*
 * Holds a free-text answer for a user-defined item together with the item's definition record. The
 * one-argument constructor starts with an empty string, and SetItemDefaultValue replaces the text
 * with the record's default when one exists. DisplayValue returns the stored text unchanged. ToDTO
 * always writes a version 1 DTO, and FromDTO reads only version 1 back.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// ユーザー定義情報（テキスト入力用）クラス
    /// </summary>
    public class UserDefinedTextInfo : IUserDefinedInformation
    {
        #region フィールド
        private UserDefinedInformationRecord userDefinedinfo;

        private string value;
        #endregion
        #region プロパティ
        //ユーザー定義情報（テキスト入力用）
        public UserDefinedInformationRecord Item
        {
            get { return userDefinedinfo; }
            set { userDefinedinfo = value; }
        }

        //入力値
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public string DisplayValue
        {
            get { return Value; }
        }
        #endregion

        /// <summary>
        /// ユーザー定義（テキスト）情報クラスのコンストラクター
        /// </summary>
        /// <param name="item">ユーザー定義情報（基本情報)</param>
        public UserDefinedTextInfo(UserDefinedInformationRecord item)
        {
            Item = item;
            // Starts as an empty string rather than null; IsSame treats "" and null as different.
            Value = string.Empty;
        }

        public UserDefinedTextInfo(UserDefinedInformationRecord item, string value)
        {
            Item = item;
            // The value is not checked, so null is kept as given, unlike the other constructor.
            Value = value;
        }

        public static IUserDefinedInformation FromDTO(IUserDefinitionTextInfoDTO dto)
        {
            if (dto == null) { throw new InvalidReadDataApplicationException(Resources.Msg_NotFoundFile, ""); }
            // A null DTO has already thrown above; any version other than 1 throws
            // NotImplementedException.
            switch (dto.Version)
            {
                case 1: return FromDTO_V1(dto);
                default: throw new NotImplementedException();
            }
        }

        public IUserDefinedInfomationDTO ToDTO()
        {
            return new UserDefinedTextInfoDTO_V1(Item.ToDTO(), this.Value);
        }

        private static UserDefinedTextInfo FromDTO_V1(IUserDefinitionTextInfoDTO dto)
        {
            UserDefinedTextInfoDTO_V1 _dto = dto as UserDefinedTextInfoDTO_V1;
            // Only the concrete V1 class is accepted; another type that reports version 1 is
            // rejected as unreadable data.
            if (_dto == null) { throw new InvalidReadDataApplicationException(Resources.CSV_FileCorruption, ""); }
            return new UserDefinedTextInfo(UserDefinedInformationRecord.FromDTO(_dto.Item), _dto.Value);
        }

        public bool IsSame(IUserDefinedInformation other)
        {
            UserDefinedTextInfo dest = other as UserDefinedTextInfo;
            if (dest == null) { return false; }
            // Ordinal, case-sensitive string comparison. The record is compared only by GUID and
            // ItemType, not by its default value or other settings.
            if (this.Value != dest.Value) { return false; }
            if (Item.GUID != dest.Item.GUID) { return false; }
            if (Item.ItemType != dest.Item.ItemType) { return false; }
            return true;
        }

        /// <summary>
        /// アイテムのデフォルト値の設定
        /// </summary>
        public void SetItemDefaultValue()
        {
            // When there is no default, the current text, including anything the user entered,
            // stays as it is.
            if (Item.HasItemDefaultValue())
            {
                Value = Item.ItemDefaultValue;
            }
        }
    }
}
