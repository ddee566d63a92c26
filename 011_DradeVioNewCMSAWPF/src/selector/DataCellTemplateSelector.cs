/*
 * Chooses a cell template for each row. Measured and average rows get the checkbox template, while
 * every other row, and any item that is not a SkinRowData, gets the text template.
 */
using DradeVio.NewCMSA.Core;
using System.Windows;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF.selector
{
    public class DataCellTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CheckboxTemplate { get; set; }
        public DataTemplate TextTemplate { get; set; }
        
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            SkinRowData context = item as SkinRowData;
            if (context != null)
            {
                // The choice reads the data type of the wrapped original record, not of the row
                // object itself.
                switch (context.Original.SkinDataType)
                {
                    case SkinDataTypeEnum.MeasuredSkinData:
                    case SkinDataTypeEnum.AverageData:
                        return CheckboxTemplate;
                    default:
                        return TextTemplate;
                }
                
            }
            return TextTemplate;
        }
    }
}
