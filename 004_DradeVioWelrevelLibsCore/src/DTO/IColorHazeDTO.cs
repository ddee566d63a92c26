using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned ColorHaze DTOs (ColorHazeDTO_V1, ColorHazeDTO_V2).
    /// </summary>
    public interface IColorHazeDTO : IWelrevelSerializable, IMeasuredColorBaseDTO, IMeasuredDataComponentDTO, IPhysicalPropertyMeasurementDTO
    {
    }
}
