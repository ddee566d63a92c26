/*
 * Chooses the WPF data template for each toolbar entry: an entry whose IsCommandItem is true gets
 * ItemTemplate, any other gets SeparatorTemplate. Both templates are assigned from outside before
 * WPF calls SelectTemplate.
 */
using DradeVio.NewCMSA.Core;
using System.Windows;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF
{
    public class ToolBarItemTemplateSelector : DataTemplateSelector
    {

        #region Properties

        public DataTemplate SeparatorTemplate
        {
            get ;
            set ;
        }

        public DataTemplate ItemTemplate
        {
            get ;
            set ;
        } 

        #endregion


        #region Override methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The direct cast throws InvalidCastException for any item that is not a
            // ToolBarCommandItem. A null item gets past the cast and then fails when IsCommandItem
            // is read.
            ToolBarCommandItem toolBarItem = (ToolBarCommandItem)item;
            if (toolBarItem.IsCommandItem)
                return ItemTemplate;
            else
                return SeparatorTemplate;
        }
        #endregion
    }
}
