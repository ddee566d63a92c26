/*
 * Code-behind for a toolbar user control that loads its XAML layout and exposes two read-only
 * properties, a length of 8 and a flag that starts as true.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// ToolBarControl.xaml の相互作用ロジック
    /// </summary>
    public partial class ToolBarControl : UserControl
    {
        public int ToolBarLength { get; private set; } = 8;

        public Boolean ToolBarGrobal { get; private set; } = true;


        /// <summary>
        /// ToolBarControl
        /// </summary>
        public ToolBarControl()
        {
            InitializeComponent();
        }
    }
}
