namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of one automatic naming element.
    /// </summary>
    public interface IAutoNamingDataDTO : IWelrevelSerializable
    {
    }
}
