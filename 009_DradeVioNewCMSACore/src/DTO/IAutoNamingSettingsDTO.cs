namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the automatic naming settings.
    /// </summary>
    public interface IAutoNamingSettingsDTO : IWelrevelSerializable
    {
    }
}
