using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.InstrumentCommunication;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    /// Request object to pass arguments for InstrumentSelectDialogForWifi
    /// </summary>
    public class InstrumentSelectDialogForWifiRequest : IWelrevelRequest
    {
        #region Constructor

        /// <summary>
        /// All inputs are read-only once set; only DialogResult is written back.
        /// </summary>
        public InstrumentSelectDialogForWifiRequest(
            InstrumentCommunicationModel model,
            InstrumentCommunicationSetting setting,
            WifiConnectSetting wifiSetting) 
        {
            this.Model = model;
            this.Setting = setting;
            WifiConnectSetting = wifiSetting;
        }

        #endregion

        #region Properties

        public InstrumentCommunicationModel Model { get; }

        public InstrumentCommunicationSetting Setting { get; }

        public WifiConnectSetting WifiConnectSetting { get; }

        /// <summary>
        /// dialogResult
        /// True, when click OK button.
        /// False, when click Cancel button.
        /// </summary>
        public bool DialogResult { get; set; }

        #endregion
    }
}
