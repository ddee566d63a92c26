/*
 * Pairs a double with the user-defined field record it belongs to, for the numeric input kind. A
 * value is created from a record, optionally with a number, or read back from a version 1 DTO that
 * embeds the record's own DTO; ToDTO writes the same shape. SetItemDefaultValue copies the
 * record's default text into the number. IsSame compares two values to four decimals along with
 * the record's GUID and kind.
 */
namespace DradeVio.Welrevel.Libs.Core
{
    using System;
    using DradeVio.Welrevel.Libs.Core.QC.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// 測定画面に入力する数値クラス
    /// </summary>
    public class UserDefinedNumericInfo : IUserDefinedInformation
    {
        /// <summary>
        /// 数値情報が属するユーザー定義情報レコードです。
        /// </summary>
        private UserDefinedInformationRecord _item;

        /// <summary>
        /// 数値情報の本体となる小数点型のデータです
        /// </summary>
        private double _value;

        #region Public Properties
        /// <summary>
        /// 数値情報のユーザー情報を提供するプロパティです
        /// </summary>
        public UserDefinedInformationRecord Item
        {
            get
            {
                return _item;
            }

            set
            {
                _item = value;
            }
        }

        /// <summary>
        /// 測定情報の本体である数値を提供するプロパティです
        /// </summary>
        public double Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// 画面表示用の値を提供するプロパティです
        /// </summary>
        public string DisplayValue
        {
            get
            {
                // double.ToString uses the current culture, so 1.5 shows as "1,5" under a culture
                // whose decimal separator is a comma.
                return Value.ToString();
            }
        }

        #endregion Public Properties

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="item">数値が必要とするユーザー定義を表現するレコード</param>
        public UserDefinedNumericInfo(UserDefinedInformationRecord item)
        {
            // Value keeps the double default 0 until it is set or SetItemDefaultValue runs.
            this.Item = item;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="item">数値が必要とするユーザー定義を表現するレコード</param>
        /// <param name="value">数値</param>
        public UserDefinedNumericInfo(UserDefinedInformationRecord item, double value)
        {
            this.Item = item;
            this.Value = value;
        }

        /// <summary>
        /// DTOから数値情報クラスのインスタンスを取得します
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>数値情報のインスタンス</returns>
        public static IUserDefinedInformation FromDTO(IUserDefinedNumericInfoDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.TheDataIsInvalid, string.Empty);
            }

            // Only version 1 is read; other versions throw NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// このインスタンスをDTOに変換する
        /// </summary>
        /// <returns>変換された結果のDTO</returns>
        public IUserDefinedInfomationDTO ToDTO()
        {
            // Item must be set; the embedded record DTO comes from
            // UserDefinedInformationRecord.ToDTO and is therefore version 2.
            UserDefinedNumericInfoDTO_V1 dto = new UserDefinedNumericInfoDTO_V1(this.Item.ToDTO(), this.Value);
            return dto;
        }

        private static UserDefinedNumericInfo FromDTO_V1(IUserDefinedNumericInfoDTO dto)
        {
            UserDefinedNumericInfoDTO_V1 dto_v1 = dto as UserDefinedNumericInfoDTO_V1;
            if (dto_v1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.TheDataIsInvalid, String.Empty);
            }

            // The record is rebuilt from its own DTO, so it is a separate object from any record
            // already held in a list.
            return new UserDefinedNumericInfo(UserDefinedInformationRecord.FromDTO(dto_v1.Item), dto_v1.Value);
        }

        public bool IsSame(IUserDefinedInformation other)
        {
            // Null or a value of another class never counts as the same.
            if (!(other is UserDefinedNumericInfo otherCasted))
            {
                return false;
            }

            // Scaling by 10000 and truncating toward zero compares to four decimals: 1.23451 and
            // 1.23459 both give 12345 and match, while 1.23461 gives 12346 and differs. Truncation
            // also makes 0.00005 and -0.00005 both 0.
            if ((int)(this.Value * 10000.0) != (int)(otherCasted.Value * 10000.0))
            {
                return false;
            }

            // GUID and kind must also match, so equal numbers on different fields are not the
            // same.
            if (Item.GUID != otherCasted.Item.GUID)
            {
                return false;
            }

            if (Item.ItemType != otherCasted.Item.ItemType)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// データレコード初期値の値をValueへ反映する
        /// </summary>
        public void SetItemDefaultValue()
        {
            // Without a default, the current Value is left as it is; HasItemDefaultValue also
            // turns a null default into empty.
            if (this.Item.HasItemDefaultValue())
            {
                double dresult = 0;
                // double.TryParse uses the current culture: "3.5" gives 3.5 where the period is
                // the decimal separator, and text such as "abc" falls through to 0 below.
                if (double.TryParse(Item.ItemDefaultValue, out dresult))
                {
                    Value = dresult;
                    return;
                }

                Value = 0;
                return;
            }
        }
    }
}
