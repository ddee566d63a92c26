/*
 * Picks the DataTemplate for a transfer page from the ID of its TransferPageViewModel, using the
 * four template properties assigned to the selector. Items that are not TransferPageViewModel, and
 * IDs outside the four handled pages, get null, so this selector supplies no template for them.
 */
using System.Windows;
using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    class TransferPageTemplateSelector : DataTemplateSelector
    {
        public TransferPageTemplateSelector()
        {
        }

        public DataTemplate InitialPageTemplate
        {
            get;
            set;
        }

        public DataTemplate SenderConfirmTemplate
        {
            get;
            set;
        }

        public DataTemplate SenderInProgressTemplate
        {
            get;
            set;
        }

        public DataTemplate RecipientWaitingTemplate
        {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item != null && item is TransferPageViewModel)
            {
                // Each handled ID maps to exactly one property; a property left unset also makes
                // this return null.
                switch ((item as TransferPageViewModel).ID)
                {
                    case LicenseTransferPageID.InitialPage: return InitialPageTemplate;
                    case LicenseTransferPageID.SenderConfirm: return SenderConfirmTemplate;
                    case LicenseTransferPageID.SenderInProgress: return SenderInProgressTemplate;
                    case LicenseTransferPageID.RecipientWaiting: return RecipientWaitingTemplate;
                    default: return null;
                }
            }

            return null;
        }
    }
}
