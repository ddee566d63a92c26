/*
 * Passes a collection of displayed-data detail entries and a finder-image flag, with IsResult
 * starting false for the handler to set.
 */
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Requests
{
    public class DisplayedSkinDataDeteailRequest : IWelrevelRequest
    {
        public DisplayedSkinDataDeteailRequest(ObservableCollection<DisplayedSkinDataDetailInfo> detailInfo,
                                               bool isDisplayFinderImage)
        {
            // The collection instance is stored as given, so later edits to it are seen both here
            // and by whoever passed it in.
            DetailInfo = detailInfo;
            IsDisplayFinderImage = isDisplayFinderImage;
            IsResult = false;
        }

        public ObservableCollection<DisplayedSkinDataDetailInfo> DetailInfo { get; set; }

        public bool IsDisplayFinderImage { get; set; }

        public bool IsResult { get; set; }
    }
}
