using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DradeVio.NewCMSA.WPF
{
    public partial class MenuBarControl : UserControl
    {
        public MenuBarControl()
        {
            InitializeComponent();

            // Only the Data, File and Inst menus get key handling. PreviewKeyUp fires before the
            // menu items see the key.
            DataTopMenu.PreviewKeyUp += DataMenuBarControl_KeyUp;
            FileTopMenu.PreviewKeyUp += FileMenuBarControl_KeyUp;
            InstTopMenu.PreviewKeyUp += InstTopMenu_PreviewKeyUp;
        }

        private void InstTopMenu_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.C)
            {
                // On release of C in the instrument menu, keyboard focus goes back to the main
                // window.
                Application.Current.MainWindow.Focus();
            }
        }

        private void DataMenuBarControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.A)
            {
                // On release of A in the data menu, keyboard focus goes back to the main window.
                Application.Current.MainWindow.Focus();
            }
        }

        private void FileMenuBarControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.S || e.Key == Key.N)
            {
                // On release of S or N in the file menu, keyboard focus goes back to the main
                // window.
                Application.Current.MainWindow.Focus();
            }
        }
    }
}
