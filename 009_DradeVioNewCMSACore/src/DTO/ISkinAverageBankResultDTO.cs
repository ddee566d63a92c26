namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the skin average result of one bank.
    /// </summary>
    public interface ISkinAverageBankResultDTO : IWelrevelSerializable
    {
    }
}
