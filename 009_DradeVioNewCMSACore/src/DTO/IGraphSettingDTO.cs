namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the graph settings.
    /// </summary>
    public interface IGraphSettingDTO : IWelrevelSerializable
    {
    }
}
