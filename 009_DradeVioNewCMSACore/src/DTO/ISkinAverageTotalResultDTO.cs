namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the total skin average result.
    /// </summary>
    public interface ISkinAverageTotalResultDTO : IWelrevelSerializable
    {
    }
}
