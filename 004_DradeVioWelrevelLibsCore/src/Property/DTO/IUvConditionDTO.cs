using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    /// <summary>
    /// Common interface of the versioned UvCondition DTOs (UvConditionDTO_V1).
    /// </summary>
    public interface IUvConditionDTO : IWelrevelSerializable, IPropertyDTO
    {
    }
}
