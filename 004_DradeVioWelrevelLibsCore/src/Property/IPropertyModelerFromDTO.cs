/*
 * Turns a property DTO read from storage back into its property object. It tests the DTO against
 * each known DTO interface in a fixed order and passes it to the matching property type's own
 * FromDTO factory, which handles versions and validation. A null DTO and an INullPropertyDTO both
 * give null rather than an object. A non-null DTO that matches none of the interfaces ends in
 * NotImplementedException. The tests run top to bottom and stop at the first match, so if a DTO
 * type implemented two of these interfaces, the earlier branch would handle it, and reordering
 * branches could change results.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.Inspection.DTO;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// IProperty用、FromDTOメソッド拡張メソッド提供クラス
    /// </summary>
    public static class IPropertyModelerFromDTO
    {
        /// <summary>
        /// IPropertyDTO から各プロパティを生成する共通メソッド
        /// </summary>
        public static IProperty FromDTO(IPropertyDTO dto)
        {
            // Null input comes back as null here, but the per-type factories such as
            // OpacityBacking.FromDTO and SampleImage.FromDTO throw
            // InvalidReadDataApplicationException on null. Callers that go through this method
            // must check the result for null instead of relying on an exception.
            if (dto is null)
            {
                return null;
            }

            // Each branch tests with is and then casts with as. The test has just succeeded, so
            // the cast cannot give null, and the factory gets the same non-null object typed as
            // its own DTO interface.
            if (dto is IDataNameDTO)
            {
                // Every test is against an interface, not a concrete DTO class, so a DTO is routed
                // by the interfaces it implements and not by its Version, which only the chosen
                // factory looks at.
                return DataName.FromDTO(dto as IDataNameDTO);
            }
            else if (dto is ICreatedDateDTO)
            {
                return CreatedDate.FromDTO(dto as ICreatedDateDTO);
            }
            else if (dto is IVisualJudgementDTO)
            {
                return VisualJudgement.FromDTO(dto as IVisualJudgementDTO);
            }
            else if (dto is IMeasuredDateDTO)
            {
                return MeasuredDate.FromDTO(dto as IMeasuredDateDTO);
            }
            else if (dto is ISampleImageDTO)
            {
                // SampleImage.FromDTO builds a new SampleImage from a version 1 DTO's image and
                // centre circle pixel size. It throws for any other version or concrete DTO class.
                return SampleImage.FromDTO(dto as ISampleImageDTO);
            }
            else if (dto is IMeasuredTypeDTO)
            {
                return MeasuredType.FromDTO(dto as IMeasuredTypeDTO);
            }
            else if (dto is IGeometryDTO)
            {
                return Geometry.FromDTO(dto as IGeometryDTO);
            }
            else if (dto is ISpecularComponentDTO)
            {
                return SpecularComponent.FromDTO(dto as ISpecularComponentDTO);
            }
            else if (dto is IMeasurementAreaDTO)
            {
                return MeasurementArea.FromDTO(dto as IMeasurementAreaDTO);
            }
            else if (dto is IIlluminationAreaDTO)
            {
                return IlluminationArea.FromDTO(dto as IIlluminationAreaDTO);
            }
            else if (dto is IManualAverageTimesDTO)
            {
                return ManualAverageTimes.FromDTO(dto as IManualAverageTimesDTO);
            }
            else if (dto is IManualAverageMethodDTO)
            {
                return ManualAverageMethod.FromDTO(dto as IManualAverageMethodDTO);
            }
            else if (dto is IAutoAverageTimesDTO)
            {
                return AutoAverageTimes.FromDTO(dto as IAutoAverageTimesDTO);
            }
            else if (dto is IOpacityBackingDTO)
            {
                // OpacityBacking.FromDTO does not allocate. It returns one of the two shared
                // instances, WhiteBack or BlackBack, so two DTOs with the same value give the very
                // same object.
                return OpacityBacking.FromDTO(dto as IOpacityBackingDTO);
            }
            else if (dto is IHazeBackingDTO)
            {
                return HazeBacking.FromDTO(dto as IHazeBackingDTO);
            }
            else if (dto is IWhiteCalibrationPlateIDDTO)
            {
                return WhiteCalibrationPlateID.FromDTO(dto as IWhiteCalibrationPlateIDDTO);
            }
            else if (dto is IUserCalibrationPlateIDDTO)
            {
                return UserCalibrationPlateID.FromDTO(dto as IUserCalibrationPlateIDDTO);
            }
            else if (dto is ICalibratedDateDTO)
            {
                return CalibratedDate.FromDTO(dto as ICalibratedDateDTO);
            }
            else if (dto is IGlossCalibrationPlateIDDTO)
            {
                return GlossCalibrationPlateID.FromDTO(dto as IGlossCalibrationPlateIDDTO);
            }

            else if (dto is IGlossCalibratedDateDTO)
            {
                return GlossCalibratedDate.FromDTO(dto as IGlossCalibratedDateDTO);
            }

            else if (dto is ICalibrationHistoryIDDTO)
            {
                return CalibrationHistoryID.FromDTO(dto as ICalibrationHistoryIDDTO);
            }
            else if (dto is ISampleTemperatureDTO)
            {
                // SampleTemperature.FromDTO wraps the version 1 DTO's double in a new
                // SampleTemperature, always with Component scope, whatever scope the DTO carried.
                return SampleTemperature.FromDTO(dto as ISampleTemperatureDTO);
            }
            else if (dto is IUVCalibrationDataIDDTO)
            {
                return UVCalibrationDataID.FromDTO(dto as IUVCalibrationDataIDDTO);
            }
            else if (dto is IBandPassCorrectionDTO)
            {
                return BandPassCorrection.FromDTO(dto as IBandPassCorrectionDTO);
            }
            else if (dto is IUvConditionDTO)
            {
                return UvCondition.FromDTO(dto as IUvConditionDTO);
            }
            else if (dto is IUvLightIntensityDTO)
            {
                return UvLightIntensity.FromDTO(dto as IUvLightIntensityDTO);
            }

            else if (dto is IUvCutDTO)
            {
                return UvCut.FromDTO(dto as IUvCutDTO);
            }

            else if (dto is IMeasurementMethodDTO)
            {
                return MeasurementMethod.FromDTO(dto as IMeasurementMethodDTO);
            }
            else if (dto is IMaskDetectionDTO)
            {
                return MaskDetection.FromDTO(dto as IMaskDetectionDTO);
            }
            else if (dto is IIsGetTransmittanceIndexDTO)
            {
                return IsGetTransmittanceIndex.FromDTO(dto as IIsGetTransmittanceIndexDTO);
            }
            else if (dto is IDeviceLightSourceDTO)
            {
                return DeviceLightSource.FromDTO(dto as IDeviceLightSourceDTO);
            }
            else if (dto is IDevicePolarizationDTO)
            {
                return DevicePolarization.FromDTO(dto as IDevicePolarizationDTO);
            }
            else if (dto is IMeasuredDataStatusDTO)
            {
                return MeasuredDataStatus.FromDTO(dto as IMeasuredDataStatusDTO);
            }
            else if (dto is IDeviceWarningsStatusDTO)
            {
                return DeviceWarningsStatus.FromDTO(dto as IDeviceWarningsStatusDTO);
            }
            else if (dto is IDeviceTemperatureDTO)
            {
                return DeviceTemperature.FromDTO(dto as IDeviceTemperatureDTO);
            }

            else if (dto is IDeviceManufactureDTO)
            {
                return DeviceManufacture.FromDTO(dto as IDeviceManufactureDTO);
            }
            else if (dto is IDeviceModelDTO)
            {
                return DeviceModel.FromDTO(dto as IDeviceModelDTO);
            }
            else if (dto is IDeviceVariationDTO)
            {
                return DeviceVariation.FromDTO(dto as IDeviceVariationDTO);
            }
            else if (dto is IDeviceSerialDTO)
            {
                return DeviceSerial.FromDTO(dto as IDeviceSerialDTO);
            }
            else if (dto is IDeviceFirmwareVersionDTO)
            {
                return DeviceFirmwareVersion.FromDTO(dto as IDeviceFirmwareVersionDTO);
            }
            else if (dto is IDeviceClassDTO)
            {
                return DeviceClass.FromDTO(dto as IDeviceClassDTO);
            }
            else if (dto is IAnnualCalibrationDateDTO)
            {
                return AnnualCalibrationDate.FromDTO(dto as IAnnualCalibrationDateDTO);
            }
            else if (dto is IAnnualCalibrationIDDTO)
            {
                return AnnualCalibrationID.FromDTO(dto as IAnnualCalibrationIDDTO);
            }
            else if (dto is ISensorWavelengthFromDTO)
            {
                return SensorWavelengthFrom.FromDTO(dto as ISensorWavelengthFromDTO);
            }
            else if (dto is ISensorWavelengthPitchDTO)
            {
                return SensorWavelengthPitch.FromDTO(dto as ISensorWavelengthPitchDTO);
            }
            else if (dto is ISensorWavelengthSizeDTO)
            {
                return SensorWavelengthSize.FromDTO(dto as ISensorWavelengthSizeDTO);
            }
            else if (dto is ISensorWavelengthToDTO)
            {
                return SensorWavelengthTo.FromDTO(dto as ISensorWavelengthToDTO);
            }
            else if (dto is ISensorUserCalibrationModeDTO)
            {
                return SensorUserCalibrationMode.FromDTO(dto as ISensorUserCalibrationModeDTO);
            }

            else if (dto is IMeasurementModeDTO)
            {
                return MeasurementMode.FromDTO(dto as IMeasurementModeDTO);
            }
            else if (dto is IColorSpaceDTO)
            {
                return ColorSpace.FromDTO(dto as IColorSpaceDTO);
            }
            else if (dto is IDataNumberDTO)
            {
                return DataNumber.FromDTO(dto as IDataNumberDTO);
            }
            else if (dto is IWhiteCalibratedDateDTO)
            {
                return WhiteCalibratedDate.FromDTO(dto as IWhiteCalibratedDateDTO);
            }
            else if (dto is IUserCalibratedDateDTO)
            {
                return UserCalibratedDate.FromDTO(dto as IUserCalibratedDateDTO);
            }
            else if (dto is IGanzGriesserCoefficientDTO)
            {
                return GanzGriesserCoefficient.FromDTO(dto as IGanzGriesserCoefficientDTO);
            }
            else if (dto is IInspectionDateDTO ds1)
            {
                // The inspection branches use a pattern variable instead of is followed by as. The
                // effect is the same, and ds1 and ds3 are bound only within their own branch.
                return InspectionDate.FromDTO(ds1);
            }
            else if (dto is IInspectionResultDTO ds3)
            {
                // As in every branch, an exception from the chosen factory, such as for an unknown
                // Version or an unexpected concrete class, is not caught here and goes on to the
                // caller.
                return InspectionResult.FromDTO(ds3);
            }
            else if (dto is INullPropertyDTO)
            {
                // プロパティ名とnullの情報を返しても仕方がないのでnullだけを返す
                return null;
            }

            // 環境系プロパティ
            else if (dto is IEnvironmentTemperatureDTO)
            {
                // The environment branches are reached only after every earlier test has failed,
                // including the INullPropertyDTO check. An environment DTO that also implemented
                // an earlier interface would never arrive here.
                return EnvironmentTemperature.FromDTO(dto as IEnvironmentTemperatureDTO);
            }
            else if (dto is IEnvironmentHumidityDTO)
            {
                return EnvironmentHumidity.FromDTO(dto as IEnvironmentHumidityDTO);
            }
            else if (dto is IDeviceEnvironmentTemperatureDTO)
            {
                return DeviceEnvironmentTemperature.FromDTO(dto as IDeviceEnvironmentTemperatureDTO);
            }
            else if (dto is IDeviceEnvironmentHumidityDTO)
            {
                return DeviceEnvironmentHumidity.FromDTO(dto as IDeviceEnvironmentHumidityDTO);
            }

            // Reached only when dto is non-null and matches no interface above. A new property DTO
            // type therefore needs its own branch here, or reading it fails with
            // NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
