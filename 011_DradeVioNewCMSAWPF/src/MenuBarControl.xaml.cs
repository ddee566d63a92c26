/*
 * Menu bar whose headers are translated at construction by walking each top-level menu and its
 * submenus recursively. Key-up handlers on three menus move focus to the application's main window
 * when certain keys are released.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.WPF
{
    public partial class MenuBarControl : UserControl
    {
        public MenuBarControl()
        {
            InitializeComponent();

            foreach (MenuItem topMenu in new[] { FileTopMenu, DisplayTopMenu, InstTopMenu, DataTopMenu, AppSettingTopMenu, HelpTopMenu })
            {
                TranslateHeaders(topMenu);
            }

            DataTopMenu.PreviewKeyUp += DataMenuBarControl_KeyUp;
            FileTopMenu.PreviewKeyUp += FileMenuBarControl_KeyUp;
            InstTopMenu.PreviewKeyUp += InstTopMenu_PreviewKeyUp;
        }

        /// <summary>
        /// A menu's header and its items' headers are translation keys (or plain text, which
        /// translates to itself).
        /// </summary>
        private static void TranslateHeaders(MenuItem menu)
        {
            // Every header must be a string or null, because any other header object makes this
            // cast throw. Separators and other non-MenuItem entries are skipped by OfType.
            menu.Header = TheGlobalization.Default.T((string)menu.Header);
            foreach (MenuItem item in menu.Items.OfType<MenuItem>())
            {
                TranslateHeaders(item);
            }
        }

        private void InstTopMenu_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.C)
            {
                // Releasing C inside the instrument menu returns focus to the main window; the
                // data and file handlers do the same for A and for S or N.
                Application.Current.MainWindow.Focus();
            }
        }

        private void DataMenuBarControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.A)
            {
                Application.Current.MainWindow.Focus();
            }
        }

        private void FileMenuBarControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.S || e.Key == Key.N)
            {
                Application.Current.MainWindow.Focus();
            }
        }
    }
}
