using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// マクロコマンドを表すインターフェース。通常のコマンドではメニュー項目の非活性化が行われないため、
    /// CanExecuteがプライベートフィールドからの値取得になる。
    /// </summary>
    public interface IWelrevelMacro : ICommand
    {
        /// <summary>
        /// 機能ID
        /// </summary>
        int FeatureCode { get; }

        /// <summary>
        /// マクロ変数
        /// </summary>
        string Macro { get; }

        /// <summary>
        /// 表示用の文字列
        /// </summary>
        string DispString { get; }

        /// <summary>
        /// CanMacroExecute
        /// </summary>
        bool CanMacroExecute { get; }    
    }
}
