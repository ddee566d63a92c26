/*
 * Codes 1 to 18 that name which measurement-condition item a comparison looks at, from mode and
 * area through observer, illuminant and direction.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum CompareItemEnum
  {
    /// <summary>
    /// Numbering starts at 1, so no member is 0, and a default-initialized field of this type holds
    /// no named value.
    /// </summary>
    MeasurementMode = 1,
    MeasurementArea = 2,
    SpecularComponent = 3,
    UvCondition = 4,
    UvCut = 5,
    Geometry = 6,
    WavelengthRange = 7,
    MeasurementMethod = 8,
    MaskDetection = 9,
    IlluminationArea = 10, // 0x0000000A
    MeasurementType = 11, // 0x0000000B
    IsAutoMeasurementArea = 12, // 0x0000000C
    IsOutputMinus = 13, // 0x0000000D
    UvLightIntensity = 14, // 0x0000000E
    IsGetTransmittanceIndex = 15, // 0x0000000F
    Observer = 16, // 0x00000010
    Illuminant = 17, // 0x00000011
    Direction = 18, // 0x00000012
  }
}
