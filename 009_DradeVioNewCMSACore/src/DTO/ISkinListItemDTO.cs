namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of a skin list item.
    /// </summary>
    public interface ISkinListItemDTO : IWelrevelSerializable
    {
    }
}
