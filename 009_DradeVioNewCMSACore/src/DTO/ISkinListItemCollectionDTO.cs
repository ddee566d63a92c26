namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the skin list item collection.
    /// </summary>
    public interface ISkinListItemCollectionDTO : IWelrevelSerializable
    {
    }
}
