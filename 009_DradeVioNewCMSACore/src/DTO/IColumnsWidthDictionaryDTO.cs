namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the list column widths.
    /// </summary>
    public interface IColumnsWidthDictionaryDTO : IWelrevelSerializable
    {
    }
}
