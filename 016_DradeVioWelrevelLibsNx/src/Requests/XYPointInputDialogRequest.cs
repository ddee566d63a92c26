/*
 * Passes one SignalColorSettingViewModel, taken in the constructor, to whatever handles the
 * request.
 */
using DradeVio.Welrevel.Libs.Nx.ListItem;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    /// xy入力ダイアログ
    /// </summary>
    public class XYPointInputDialogRequest : IWelrevelRequest
    {
        #region Properties
        /// <summary>
        /// Stored as given; the public setter lets the handler swap in a different view model.
        /// </summary>
        private SignalColorSettingViewModel vm;
        public SignalColorSettingViewModel ViewModel
        {
            get
            {
                return vm;
            }
            set
            {
                vm = value;
            }
        }
        #endregion

        public XYPointInputDialogRequest(SignalColorSettingViewModel vm)
        {
            ViewModel = vm;
        }
    }
}
