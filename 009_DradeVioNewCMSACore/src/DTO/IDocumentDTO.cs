namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of a document.
    /// </summary>
    public interface IDocumentDTO : IWelrevelSerializable
    {
    }
}
