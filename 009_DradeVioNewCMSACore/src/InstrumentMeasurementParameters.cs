/*
 * Bundles the application-side measurement settings: measured area, whether images are saved, and
 * the outlier calculator. The properties are get-only and set once in the constructor. The bundle
 * converts to and from a version 1 condition DTO.
 */
using DradeVio.NewCMSA.Core.DTO;
using System;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// アプリケーション側の測定条件（測定部位、画像保存、外れ値計算）
    /// </summary>
    public class InstrumentMeasurementParameters
    {
        /// <summary>
        /// No argument is checked; a null outlinerCalculator is stored and fails only when ToDTO
        /// dereferences it.
        /// </summary>
        public InstrumentMeasurementParameters(SkinMeasurementAreaEnum measurementArea, bool isSavedImages, OutlierCalculator outlinerCalculator)
        {
            MeasurementArea = measurementArea;
            IsSavedImages = isSavedImages;
            OutlinerCalculator = outlinerCalculator;
        }

        /// <summary>
        /// 測定部位
        /// </summary>
        public SkinMeasurementAreaEnum MeasurementArea { get; }

        /// <summary>
        /// 測定画像を保存するかどうか
        /// </summary>
        public bool IsSavedImages { get; }

        /// <summary>
        /// 外れ値計算
        /// </summary>
        public OutlierCalculator OutlinerCalculator { get; }

        public IInstrumentConditionSettingConditionDTO ToDTO()
        {
            // The outlier calculator is nested as its own DTO, built by its ToDTO.
            return new InstrumentConditionSettingCondition_V1(MeasurementArea, IsSavedImages, OutlinerCalculator.ToDTO());
        }

        public static InstrumentMeasurementParameters FromDTO(IInstrumentConditionSettingConditionDTO dto)
        {
            // Requires version 1 and the V1 class; any other combination throws
            // NotSupportedException. The DTO names the area MeasArea.
            if (dto.Version == 1 && dto is InstrumentConditionSettingCondition_V1 dto_v1)
            {
                return new InstrumentMeasurementParameters(dto_v1.MeasArea, dto_v1.IsSavedImages, OutlierCalculator.FromDTO(dto_v1.OutlinerCalculator));
            }
            throw new NotSupportedException();
        }
    }
}
