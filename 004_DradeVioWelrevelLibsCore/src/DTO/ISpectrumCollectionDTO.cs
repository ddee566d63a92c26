using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Common interface of the versioned SpectrumCollection DTOs.
    /// </summary>
    public interface ISpectrumCollectionDTO : IWelrevelSerializable
    {
    }
}
