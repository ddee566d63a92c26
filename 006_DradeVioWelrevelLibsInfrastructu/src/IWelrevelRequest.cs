namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 画面への要求を表すインタフェース
    /// </summary>
    public interface IWelrevelRequest
    {
    }

    /// <summary>
    /// 画面への要求を通知するインタフェース
    /// </summary>
    public interface IWelrevelInteractionRequest
    {
    }

    /// <summary>
    /// メッセージ画面のボタン
    /// </summary>
    [System.Flags]
    public enum WelrevelStandardButton
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 4,
        No = 8,
        YesNo = Yes | No,
    }

    /// <summary>
    /// メッセージ画面のアイコン
    /// </summary>
    public enum SystemIconEnum
    {
        Info,
        Question,
        Warning,
        Error,
    }

    /// <summary>
    /// 数値化に失敗した場合のビヘイビア
    /// </summary>
    public enum WelrevelNumericalInvalidBehavior
    {
        WaitForValidValue,
        AutoCorrectByValidValue,
    }

    /// <summary>
    /// 待機表示を作るファクトリ
    /// </summary>
    public interface IWaiterFactory
    {
        /// <summary>
        /// 待機表示を始める。Disposeで終わる。
        /// </summary>
        System.IDisposable CreateInstance();
    }
}
