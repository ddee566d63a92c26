using System;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// 숫자특성 캔버스 아이템
    /// </summary>
    public partial class NumericItem
    {
        /// <summary>
        /// 표시 대상 측정값
        /// </summary>
        private IListItem fmq;

        /// <summary>
        /// 측정 종류
        /// </summary>
        private MeasurementType fmr;

        /// <summary>
        /// 표시할 항목
        /// </summary>
        private DisplayItemEnum fms;

        /// <summary>
        /// 빈 항목: 측정값 없음, 새 측정 종류, 첫 번째 표시 항목
        /// </summary>
        public NumericItem()
            : this(null, new MeasurementType(), default(DisplayItemEnum))
        {
        }

        /// <summary>
        /// 기본 생성자
        /// </summary>
        /// <param name="listItem">표시 대상 측정값</param>
        /// <param name="measurementType">측정 종류</param>
        public NumericItem(IListItem listItem, MeasurementType measurementType, DisplayItemEnum displayItem)
        {
            this.ListItem = listItem;
            this.MeasurementType = measurementType;
            this.DisplayItem = displayItem;
        }

        /// <summary>
        /// 표시 대상 측정값
        /// </summary>
        public IListItem ListItem
        {
            get
            {
                return fmq;
            }
            set
            {
                fmq = value;
            }
        }

        /// <summary>
        /// 측정 종류
        /// </summary>
        public MeasurementType MeasurementType
        {
            get
            {
                return fmr;
            }
            set
            {
                fmr = value;
            }
        }

        public DisplayItemEnum DisplayItem
        {
            get
            {
                return fms;
            }

            set
            {
                fms = value;
            }
        }

        /// <summary>
        /// 설정DTO로부터 모델객체 생성
        /// </summary>
        public static NumericItem FromDTO(INumericItemSettingDTO dto, UserDefinedInformationList userDef)
        {
            // A null settings object is rejected as unreadable data rather than producing an empty
            // item.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(5932), "");
            }

            // Version 1 is the only format read. Any other version number throws
            // NotImplementedException, so adding a version needs a new branch here.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto, userDef);
            }

            //현재 버전 이외의 버전 출현에 해당
            throw new NotImplementedException();
        }

        /// <summary>
        /// 자신이 사용자 조명정보를 가지고 있는지 확인
        /// </summary>
        /// <returns></returns>
        public bool HasUserIlluminant()
        {
            // Always false, since a numeric item holds no user illuminant information.
            return false;
        }

        /// <summary>
        /// 설정DTO를 생성
        /// </summary>
        public INumericItemSettingDTO ToDTO()
        {

            // Always writes the version 1 layout, which matches the only version FromDTO accepts,
            // so a saved item reads back.
            return new NumericItemSettingDTO_V1(this.ListItem, this.MeasurementType, this.DisplayItem);
        }

        /// <summary>
        /// 대상객체의 값을 복제합니다.
        /// </summary>
        public void CopyFrom(NumericItem from)
        {
            // ListItem is assigned by reference, so both items then share the same measured entry.
            this.ListItem = from.ListItem;
            this.MeasurementType = from.MeasurementType;
            this.DisplayItem = from.DisplayItem;
        }

        /// <summary>
        /// 설정DTO(버전1)으로부터 모델객체 생성
        /// </summary>
        private static NumericItem FromDTO_V1(INumericItemSettingDTO dto, UserDefinedInformationList userDef)
        {
            // A version of 1 alone is not enough: the object must also be an actual
            // NumericItemSettingDTO_V1, or reading fails below.
            NumericItemSettingDTO_V1 numericItemSettingDTO_V = dto as NumericItemSettingDTO_V1;

            if (numericItemSettingDTO_V == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(6038), "");
            }

            NumericItem item = new NumericItem();
            // The user-defined information list is passed on so the stored list item can be
            // rebuilt against it.
            item.ListItem = IListItemModelerFromDTO.FromDTO(numericItemSettingDTO_V.ListItem, userDef);
            // The measurement type is filled in place through CopyFrom rather than by assigning
            // the stored object.
            item.MeasurementType.CopyFrom(numericItemSettingDTO_V.MeasurementType);
            item.DisplayItem = numericItemSettingDTO_V.DisplayItem;
            return item;
        }
    }
}
