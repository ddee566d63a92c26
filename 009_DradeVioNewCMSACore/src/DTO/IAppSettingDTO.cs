namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the application settings.
    /// </summary>
    public interface IAppSettingDTO : IWelrevelSerializable
    {
    }
}
