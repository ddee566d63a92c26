namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the valid values extractor.
    /// </summary>
    public interface IValidValuesExtractorDTO : IWelrevelSerializable
    {
    }
}
