namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of a measured skin data item.
    /// </summary>
    public interface ISkinDataDTO : IComputableDataDTO
    {
    }
}
