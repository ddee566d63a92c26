namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the name of measured data.
    /// </summary>
    public interface IMeasuredDataNameDTO : IWelrevelSerializable
    {
    }
}
