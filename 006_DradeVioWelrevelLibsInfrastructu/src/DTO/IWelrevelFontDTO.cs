namespace DradeVio.Welrevel.Libs.Infrastructure.DTO
{
    /// <summary>
    /// WelrevelFontのDTOインタフェース
    /// </summary>
    public interface IWelrevelFontDTO : IWelrevelSerializable
    {
    }
}
