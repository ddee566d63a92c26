namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the measured data settings.
    /// </summary>
    public interface IMeasuredDataSettingDTO : IWelrevelSerializable
    {
    }
}
