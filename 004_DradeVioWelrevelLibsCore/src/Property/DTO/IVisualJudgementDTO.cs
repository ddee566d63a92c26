using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned VisualJudgement DTOs (VisualJudgementDTO_V1).
    /// </summary>
    public interface IVisualJudgementDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
