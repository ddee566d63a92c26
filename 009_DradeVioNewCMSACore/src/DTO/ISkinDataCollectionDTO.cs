namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of a skin data collection.
    /// </summary>
    public interface ISkinDataCollectionDTO : IWelrevelSerializable
    {
    }
}
