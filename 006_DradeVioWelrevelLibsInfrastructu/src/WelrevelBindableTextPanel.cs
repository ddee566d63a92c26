/*
 * A bindable holder for a single string, with implicit conversions so plain strings and panels can
 * be used in each other's place.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// WelrevelUIテキストデータクラス
    /// </summary>
    public class WelrevelBindableTextPanel : Prism.Mvvm.BindableBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="value">文字列</param>
        public WelrevelBindableTextPanel(string value)
        {
            Value = value;
        }

        /// <summary>
        /// 値取得、設定
        /// </summary>
        public string Value
        {
            get { return _value; }
            // SetProperty raises PropertyChanged only when the new string differs from the stored
            // one.
            set { SetProperty(ref _value, value); }
        }

        private string _value;

        /// <summary>
        /// 文字列からHathorBindableTextPanelクラスへの変換
        /// </summary>
        /// <param name="value">文字列</param>
        /// <returns>WelrevelBindableTextPanelオブジェクト（文字列はValueに設定）</returns>
        public static implicit operator WelrevelBindableTextPanel(string value)
        {
            // Each conversion builds a new object, so assigning a string to a panel-typed property
            // replaces the instance instead of updating Value, and bindings to the old instance's
            // Value see no change.
            return new WelrevelBindableTextPanel(value);
        }

        /// <summary>
        /// WelrevelBindableTextPanelクラスから文字列への変換
        /// </summary>
        /// <param name="textData">Valueプロパティを持つオブジェクト</param>
        /// <returns>Valueプロパティの文字列</returns>
        public static implicit operator string(WelrevelBindableTextPanel textData)
        {
            return textData.Value;
        }
    }
}
