namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of one group.
    /// </summary>
    public interface IGroupItemDTO : IWelrevelSerializable
    {
    }
}
