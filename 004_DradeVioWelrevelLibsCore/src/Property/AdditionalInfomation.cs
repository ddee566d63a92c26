/*
 * Holds the extra information attached to an item: a comment, an image, a marker drawing and
 * user-defined fields. FromDTO restores it by reading the DTO version and passing it to FromDTO_V1
 * or FromDTO_V2. Both keep only the user-defined fields whose keys exist in the supplied settings
 * list, and rebuild those fields from the settings. ToDTO always writes the version 2 form, so
 * data read from version 1 is saved back as version 2 with no marker. IsSame compares two
 * instances field by field.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// 追加情報クラス
    /// </summary>
    public class AdditionalInfomation
    {
        #region private メンバ変数
        private string _comment;
        private Bitmap _image;
        private MarkerDrawInfo _marker;
        private UserDefinedInformations _userDef;
        #endregion

        #region public プロパティ
        /// <summary>
        /// c'tor
        /// </summary>
        /// <remarks>データ参照に使用するので作成していますが、使用予定はないと思います</remarks>
        public AdditionalInfomation()
        {
            // The defaults give an empty comment, no image or marker, and an empty user-defined
            // collection rather than null, so UserDefinedInformations can be used at once.
            _comment = string.Empty;
            _image = null;
            _marker = null;
            _userDef = new UserDefinedInformations();
        }

        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="comment">コメント</param>
        /// <param name="image">画像</param>
        /// <param name="userDefinedInformations">ユーザー定義情報</param>
        public AdditionalInfomation(string comment, Bitmap image, UserDefinedInformations userDefinedInformations)
        {
            _comment = comment;
            _image = image;
            // This overload leaves the marker null; FromDTO_V1 builds through it, so version 1
            // data never comes back with a marker.
            _marker = null;
            _userDef = userDefinedInformations;
        }

        /// <summary>
        /// 拡張c'tor
        /// </summary>
        /// <param name="comment">コメント</param>
        /// <param name="image">画像</param>
        /// <param name="marker">マーカー絵情報</param>
        /// <param name="userDefinedInformations">ユーザー定義情報</param>
        public AdditionalInfomation(string comment, Bitmap image, MarkerDrawInfo marker, UserDefinedInformations userDefinedInformations)
        {
            _comment = comment;
            _image = image;
            _marker = marker;
            _userDef = userDefinedInformations;
        }

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
            }
        }

        /// <summary>
        /// 画像
        /// </summary>
        public Bitmap Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }
        /// <summary>
        /// マーカー絵情報
        /// </summary>
        public MarkerDrawInfo Marker
        {
            get
            {
                return _marker;
            }
            set
            {
                _marker = value;
            }
        }
        /// <summary>
        /// ユーザー定義情報リスト
        /// </summary>
        public UserDefinedInformations UserDefinedInformations
        {
            get
            {
                return _userDef;
            }
            set
            {
                _userDef = value;
            }
        }
        #endregion

        #region public メソッド

        /// <summary>
        /// DTOから生成
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="source">ユーザー定義情報設定</param>
        /// <returns></returns>
        public static AdditionalInfomation FromDTO(IAdditionalInformationDTO dto, UserDefinedInformationList source)
        {
            // A null DTO is treated as unreadable data, not as an empty instance.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_proc", "");
            }
            // The version picks the restore path; any version other than 1 or 2 throws
            // NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto, source);
                case 2:
                    return FromDTO_V2(dto, source);
                default:
                    throw new NotImplementedException();
            }
        }

        private static AdditionalInfomation FromDTO_V1(IAdditionalInformationDTO dto, UserDefinedInformationList source)
        {
            // The version number and the concrete type must agree: a DTO reporting version 1 that
            // is not AdditionalInformationDTO_V1 is rejected as invalid data.
            AdditionalInformationDTO_V1 additionalInformationDTO = dto as AdditionalInformationDTO_V1;
            if (additionalInformationDTO == null)
            {
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_value", "");
            }
            // The stored fields are decoded first, then copied one by one into a new collection
            // built against the current settings in source.
            UserDefinedInformations uDefs = DradeVio.Welrevel.Libs.Core.UserDefinedInformations.FromDTO(additionalInformationDTO.UserDefinedInformation);
            UserDefinedInformations result = new UserDefinedInformations();
            foreach (var s in uDefs.Values)
            {
                // Fields whose key is no longer defined in source are dropped; for example, stored
                // keys A and B with only A in source give a result that holds just A.
                if (source.Records.ContainsKey(s.Key))
                {
                    // The new field is created from the current definition, so its type and item
                    // settings come from source and only the stored value is carried over.
                    IUserDefinedInformation n=source.Records[s.Key].CreateUserDefinedInformation();
                    // The copy is chosen by the new field's type; any type other than numeric,
                    // selection or text throws InvalidOperationException and aborts the whole
                    // restore.
                    switch (n.Item.ItemType)
                    {
                        case UserDefinedInformationFieldTypeEnum.Numeric:
                            (n as UserDefinedNumericInfo).Value = (s.Value as UserDefinedNumericInfo).Value;
                            break;
                        case UserDefinedInformationFieldTypeEnum.Selection:
                            (n as UserDefinedSelectionInfo).Value = (s.Value as UserDefinedSelectionInfo).Value;
                            break;
                        case UserDefinedInformationFieldTypeEnum.Text:
                            (n as UserDefinedTextInfo).Value = (s.Value as UserDefinedTextInfo).Value;
                            break;
                        default:
                            throw new InvalidOperationException("UserDefinedInformationFieldTypeEnum:Invalid");
                    }
                    result.Add(n);
                }
            }
            return new AdditionalInfomation(additionalInformationDTO.Comment, additionalInformationDTO.Image, result);
        }
        private static AdditionalInfomation FromDTO_V2(IAdditionalInformationDTO dto, UserDefinedInformationList source)
        {
            // Works as in version 1, except that the DTO must be AdditionalInformationDTO_V2 and
            // its marker is kept.
            AdditionalInformationDTO_V2 additionalInformationDTO = dto as AdditionalInformationDTO_V2;
            if (additionalInformationDTO == null)
            {
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_value", "");
            }
            UserDefinedInformations uDefs = DradeVio.Welrevel.Libs.Core.UserDefinedInformations.FromDTO(additionalInformationDTO.UserDefinedInformation);
            UserDefinedInformations result = new UserDefinedInformations();
            foreach (var s in uDefs.Values)
            {
                // Same key filter as version 1: fields missing from source are dropped.
                if (source.Records.ContainsKey(s.Key))
                {
                    IUserDefinedInformation n = source.Records[s.Key].CreateUserDefinedInformation();
                    switch (n.Item.ItemType)
                    {
                        case UserDefinedInformationFieldTypeEnum.Numeric:
                            (n as UserDefinedNumericInfo).Value = (s.Value as UserDefinedNumericInfo).Value;
                            break;
                        case UserDefinedInformationFieldTypeEnum.Selection:
                            (n as UserDefinedSelectionInfo).Value = (s.Value as UserDefinedSelectionInfo).Value;
                            break;
                        case UserDefinedInformationFieldTypeEnum.Text:
                            (n as UserDefinedTextInfo).Value = (s.Value as UserDefinedTextInfo).Value;
                            break;
                        default:
                            throw new InvalidOperationException("UserDefinedInformationFieldTypeEnum:Invalid");
                    }
                    result.Add(n);
                }
            }
            // Unlike version 1, the stored marker is passed through.
            return new AdditionalInfomation(additionalInformationDTO.Comment, additionalInformationDTO.Image, additionalInformationDTO.Marker, result);
        }
        /// <summary>
        /// DTO変換
        /// </summary>
        public IAdditionalInformationDTO ToDTO()
        {
            // Always writes version 2, including the marker, whatever version the instance was
            // read from.
            return new AdditionalInformationDTO_V2(Comment, Image, Marker, UserDefinedInformations.ToDTO());
        }

        /// <summary>
        /// このオブジェクトが指定したオブジェクトと同等かどうかを示す値を返します。
        /// </summary>
        public bool IsSame(AdditionalInfomation other)
        {
            // Comments are compared by string value; other must not be null, or this line throws.
            if (Comment != other.Comment)
            {
                return false;
            }

            // Images are compared by reference, so two Bitmap objects with the same pixels still
            // count as different, while two nulls count as equal.
            if (Image != other.Image)
            {
                return false;
            }

            // The user-defined fields decide the result last, through their own IsSame.
            if (!UserDefinedInformations.IsSame(other.UserDefinedInformations))
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
