using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Common interface of the versioned WaveLengthCorrectionInfo DTOs (WaveLengthCorrectionInfoDTO_V1).
    /// </summary>
    public interface IWaveLengthCorrectionInfoDTO : IWelrevelSerializable
    {
    }
}
