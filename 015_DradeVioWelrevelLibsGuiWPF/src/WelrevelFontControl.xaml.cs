/*
 * A user control exposing a single WelrevelFont value as the dependency property WelrevelFontData,
 * so it can be set through binding or styles. The property defaults to null and registers no
 * change callback.
 */
using System.Windows;
using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// WelrevelFontControl.xaml の相互作用ロジック
    /// </summary>
    public partial class WelrevelFontControl : UserControl
    {
        /// <summary> FontDataのDependencyPropertyを定義 </summary>
        public static readonly DependencyProperty WelrevelFontDataProperty = DependencyProperty.Register("WelrevelFontData", typeof(WelrevelFont), typeof(WelrevelFontControl), new PropertyMetadata(null));

        /// <summary> コンストラクタ </summary>
        public WelrevelFontControl()
        {
            InitializeComponent();
        }

        /// <summary> フォントデータ </summary>
        public WelrevelFont WelrevelFontData
        {
            // The CLR wrapper only forwards to GetValue and SetValue, because bindings and styles
            // set the value directly, bypassing this wrapper.
            get { return (WelrevelFont)GetValue(WelrevelFontDataProperty); }
            set { SetValue(WelrevelFontDataProperty, value); }
        }
    }
}
