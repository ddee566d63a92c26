namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the instrument condition setting.
    /// </summary>
    public interface IInstrumentConditionSettingConditionDTO : IWelrevelSerializable
    {
    }
}
