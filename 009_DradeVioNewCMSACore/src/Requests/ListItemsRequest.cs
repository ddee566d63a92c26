/*
 * Exposes the list-item collection and IsComplete as public fields, not properties. IsComplete
 * starts false, and the collection is stored without a null check.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Requests
{
    public class ListItemsRequest: IWelrevelRequest
    {
        public SkinListItemCollection SkinListItemCollection;

        public bool IsComplete;

        public ListItemsRequest(SkinListItemCollection collection)
        {
            SkinListItemCollection = collection;
            IsComplete = false;
        }
    }
}
