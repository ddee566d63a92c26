/*
 * Code-behind for a footer user control whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// Footer.xaml の相互作用ロジック
    /// </summary>
    public partial class Footer : UserControl
    {
        public Footer()
        {
            InitializeComponent();
        }

    }
}
