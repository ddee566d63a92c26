/*
 * Carries an instrument communication model, an optional existing setting, a Wi-Fi setting and a
 * selection list limit into an instrument communication setting dialog, and holds a success flag
 * for the result. The two constructors differ only in whether InstrumentCommunicationSetting is
 * supplied, and WifiSetting cannot change after construction.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.InstrumentCommunication;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    public class InstrumentCommunicationSettingRequest : IWelrevelRequest
    {
        #region Constructor

        /// <summary>
        /// Leaves InstrumentCommunicationSetting null; use the four-argument constructor when an
        /// existing setting should be passed in.
        /// </summary>
        public InstrumentCommunicationSettingRequest(InstrumentCommunicationModel model, WifiConnectSetting wifiConnectSetting, InstrumentCommunicationSettingDialogViewModel.InstrumentSelectionListEnum settingInfoEnum)
        {
            this.Model = model;
            WifiSetting = wifiConnectSetting;
            LimitedInstrumentCommunicationSettingInfoEnum = settingInfoEnum;
        }

        public InstrumentCommunicationSettingRequest(InstrumentCommunicationModel model, InstrumentCommunicationSetting setting, WifiConnectSetting wifiConnectSetting, InstrumentCommunicationSettingDialogViewModel.InstrumentSelectionListEnum settingInfoEnum)
        {
            this.Model = model;
            InstrumentCommunicationSetting = setting;
            WifiSetting = wifiConnectSetting;
            LimitedInstrumentCommunicationSettingInfoEnum = settingInfoEnum;
        }

        #endregion

        #region Properties

        public InstrumentCommunicationModel Model { get; set; }

        /// <summary>
        /// Holds a value of the dialog view model's nested enumeration, and both constructors
        /// require it.
        /// </summary>
        public InstrumentCommunicationSettingDialogViewModel.InstrumentSelectionListEnum LimitedInstrumentCommunicationSettingInfoEnum { get; set; }

        public InstrumentCommunicationSetting InstrumentCommunicationSetting { get; set; }

        public WifiConnectSetting WifiSetting { get; }

        /// <summary>
        /// Not set by either constructor, so it starts false until assigned.
        /// </summary>
        public bool IsSuccess { get; set; }

        #endregion
    }
}
