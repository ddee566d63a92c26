namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// マクロで走査できるデータモジュールのインタフェース
    /// </summary>
    public interface IScannableWelrevelDataModuleBase
    {
    }
}
