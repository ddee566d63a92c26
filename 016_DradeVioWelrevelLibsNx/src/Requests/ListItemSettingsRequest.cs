/*
 * Carries list item setting parameters into a list item management step and defines a nested
 * response type through which a list item collection can be handed back.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.ListItem;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    ///  Request to show ManageListItemDialog
    /// </summary>
    public class ListItemSettingsRequest : IWelrevelRequest
    {
        #region Constructor
        public ListItemSettingsRequest(ListItemSettingParameter param)
        {
            ListItemSettingParameter = param;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Nested inside the request, so code outside refers to it as
        /// ListItemSettingsRequest.ListItemSettingsResponse.
        /// </summary>
        public class ListItemSettingsResponse
        {
            public ListItemCollection ListItemCollection { get; set; }
        }

        public ListItemSettingParameter ListItemSettingParameter { get; set; }
        /// <summary>
        /// Not set by the constructor, so it is null until a response is assigned.
        /// </summary>
        public ListItemSettingsResponse Response { get; set; }

        #endregion
    }
}
