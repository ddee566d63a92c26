namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the current document directory.
    /// </summary>
    public interface ICurrentDocumentDirectoryDTO : IWelrevelSerializable
    {
    }
}
