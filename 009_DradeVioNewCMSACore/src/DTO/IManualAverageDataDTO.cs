namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of a manually averaged data item.
    /// </summary>
    public interface IManualAverageDataDTO : IComputableDataDTO
    {
    }
}
