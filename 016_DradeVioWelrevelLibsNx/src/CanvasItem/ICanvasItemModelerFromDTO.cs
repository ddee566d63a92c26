/*
 * Turns a saved canvas item DTO back into its model by testing which DTO interface the object
 * implements and handing it to that model's own FromDTO. The user-defined information list is
 * passed only to the models whose FromDTO takes it, and the others ignore it. Tests run in a fixed
 * order and the first match returns. A DTO that matches no branch, like a null one, ends in an
 * InvalidReadDataApplicationException.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ICanvasItemModelDTOからModelを生成する
    /// </summary>
    public static class ICanvasItemModelerFromDTO
    {
        #region 公開メソッド

        /// <summary>
        /// ICanvasItemModelDTOからModelを生成する
        /// </summary>
        /// <param name="dto">ICanvasItemModelDTO</param>
        /// <param name="userDef">UserDefine</param>
        /// <returns>Model</returns>
        public static ICanvasItemModel FromDTO(ICanvasItemModelDTO dto, UserDefinedInformationList userDef)
        {
            // Null is rejected before any type test, so callers get the read-data exception and
            // not a null model.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("MSG_002_002004", ""); // Argument error (argument = null)
            }

            // Order matters: if one DTO type implemented more than one of the interfaces below,
            // the earliest test would decide its model, so place new checks with that in mind.
            if (dto is ISpectralGraphModelDTO) // SpectralGraphModel
            {
                return SpectralGraphModel.FromDTO(dto as ISpectralGraphModelDTO);
            }

            // Only the trend, two-axis, histogram, multi-channel, numeric label, statistic label,
            // hue/value and melanin/hemoglobin models receive userDef, eight branches in all.
            if (dto is ITrendGraphModelDTO) //TrendGraphModel
            {
                return TrendGraphModel.FromDTO(dto as ITrendGraphModelDTO, userDef);
            }

            if (dto is ITwoAxisGraphModelDTO) // TwoAxisGraphModel
            {
                return TwoAxisGraphModel.FromDTO(dto as ITwoAxisGraphModelDTO, userDef);
            }

            // The delta Lab and delta Hunter Lab tests come before the plain Lab and Hunter Lab
            // tests.
            if (dto is IDeltaLabGraphModelDTO) // DeltaLabGraphModel
            {
                return DeltaLabGraphModel.FromDTO(dto as IDeltaLabGraphModelDTO);
            }

            if (dto is IDeltaHunterLabGraphModelDTO) // DeltaHunterLabGraphModel
            {
                return DeltaHunterLabGraphModel.FromDTO(dto as IDeltaHunterLabGraphModelDTO);
            }

            if (dto is ILabGraphModelDTO) // LabGraphItemModel
            {
                return LabGraphModel.FromDTO(dto as ILabGraphModelDTO);
            }

            // The Hunter Lab model's own FromDTO takes only the DTO, so userDef is not passed
            // here.
            if (dto is IHunterLabGraphModelDTO) // HunterLabGraphModel
            {
                return HunterLabGraphModel.FromDTO(dto as IHunterLabGraphModelDTO);
            }

            if (dto is IHistogramModelDTO) // HistogramModel
            {
                return HistogramModel.FromDTO(dto as IHistogramModelDTO, userDef);
            }

            if (dto is IMultiChannelGraphModelDTO) // IMultiChannelGraphModel
            {
                return MultiChannelGraphModel.FromDTO(dto as IMultiChannelGraphModelDTO, userDef);
            }

            if (dto is IXyGraphModelDTO) // IXyGraphModel
            {
                return XyGraphModel.FromDTO(dto as IXyGraphModelDTO);
            }

            if (dto is IStringLabelModelDTO) // IStringLabelModel
            {
                return StringLabelModel.FromDTO(dto as IStringLabelModelDTO);
            }

            if (dto is INumericLabelModelDTO) // INumericLabelModel
            {
                return NumericLabelModel.FromDTO(dto as INumericLabelModelDTO, userDef);
            }

            if (dto is IPseudoColorModelDTO) // IPseudoColorModel
            {
                return PseudoColorModel.FromDTO(dto as IPseudoColorModelDTO);
            }

            if (dto is IShapeLineModelDTO) // IShapeLineModel
            {
                return ShapeLineModel.FromDTO(dto as IShapeLineModelDTO);
            }

            if (dto is IShapeRectangleModelDTO) // IShapeRectangleModel
            {
                return ShapeRectangleModel.FromDTO(dto as IShapeRectangleModelDTO);
            }

            if (dto is IStatisticLabelModelDTO) // IStatisticLabelModel
            {
                return StatisticLabelModel.FromDTO(dto as IStatisticLabelModelDTO, userDef);
            }

            if (dto is IDataListModelDTO) // IDataListModel
            {
                return DataListModel.FromDTO(dto as IDataListModelDTO);
            }

            if (dto is IInformationLabelModelDTO) // IInformationLabelModel
            {
                return InformationLabelModel.FromDTO(dto as IInformationLabelModelDTO);
            }

            // ImageObjectModel.FromDTO checks the DTO version itself and throws for versions other
            // than 1.
            if (dto is IImageObjectModelDTO) // IImageObjectModel
            {
                return ImageObjectModel.FromDTO(dto as IImageObjectModelDTO);
            }

            // Hue/Value Graph
            if (dto is IHueValueGraphModelDTO) //HueValueGraphModel
            {
                return HueValueGraphModel.FromDTO(dto as IHueValueGraphModelDTO, userDef);
            }

            // メラニン/ヘモグロビングラフ
            if (dto is IMelaninHbGraphModelDTO) //MelaninHbGraphModel
            {
                return MelaninHbGraphModel.FromDTO(dto as IMelaninHbGraphModelDTO, userDef);
            }

            // Reached for any DTO type without a branch above; a new canvas item model needs its
            // own test added here, or loading it fails with this not-supported error.
            throw new InvalidReadDataApplicationException("MSG_002_001016", ""); // not supported error

        }

        #endregion
    }

}
