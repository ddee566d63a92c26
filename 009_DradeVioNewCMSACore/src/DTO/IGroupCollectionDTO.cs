namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the group collection.
    /// </summary>
    public interface IGroupCollectionDTO : IWelrevelSerializable
    {
    }
}
