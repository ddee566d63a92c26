namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the automatic save setting.
    /// </summary>
    public interface IAutoSaveSettingConditionDTO : IWelrevelSerializable
    {
    }
}
