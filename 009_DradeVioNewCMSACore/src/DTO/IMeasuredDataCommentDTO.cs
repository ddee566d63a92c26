namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO interface of the comment of measured data.
    /// </summary>
    public interface IMeasuredDataCommentDTO : IWelrevelSerializable
    {
    }
}
