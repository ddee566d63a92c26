namespace DradeVio.NewCMSA.WPF.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the main screen's layout.
    /// </summary>
    public interface ILayoutInfoDTO : IWelrevelSerializable
    {
    }
}
