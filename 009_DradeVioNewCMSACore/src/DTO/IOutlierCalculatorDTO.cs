namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the outlier calculator.
    /// </summary>
    public interface IOutlierCalculatorDTO : IWelrevelSerializable
    {
    }
}
