namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the automatic group changing parameters.
    /// </summary>
    public interface IAutoGroupChangingParametersDTO : IWelrevelSerializable
    {
    }
}
