/*
 * Passes one AutoToleranceSettingBySampleDispersionViewModel, taken in the constructor, to
 * whatever handles the request.
 */
namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    /// パラメトリック入力ダイアログ
    /// </summary>
    public class ParametricInputDialogRequest : DradeVio.Welrevel.Libs.Infrastructure.IWelrevelRequest
    {
        #region Properties
        /// <summary>
        /// Stored as given and exposed for both reading and replacement through ViewModel.
        /// </summary>
        private AutoToleranceSettingBySampleDispersionViewModel vm;
        public AutoToleranceSettingBySampleDispersionViewModel ViewModel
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

        public ParametricInputDialogRequest(AutoToleranceSettingBySampleDispersionViewModel vm)
        {
            ViewModel = vm;
        }
    }
}
