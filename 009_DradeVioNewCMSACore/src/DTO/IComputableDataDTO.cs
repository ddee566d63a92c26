namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of a data item of a skin data collection.
    /// </summary>
    public interface IComputableDataDTO : IWelrevelSerializable
    {
    }
}
