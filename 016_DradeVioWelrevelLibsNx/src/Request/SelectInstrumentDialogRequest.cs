/*
 * Carries an instrument communication model, a set of serial port descriptions and a Wi-Fi setting
 * into an instrument selection dialog. The port list and Wi-Fi setting are fixed by the
 * constructor, while the model and connected setting stay writable.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.InstrumentCommunication;
using DradeVio.Welrevel.Libs.Sensor;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.Request
{
    public class SelectInstrumentDialogRequest : IWelrevelRequest
    {
        #region Constructor
        public SelectInstrumentDialogRequest(InstrumentCommunicationModel model, IEnumerable<SerialPortInfo> serialInfoList, WifiConnectSetting wifiConnectSetting)
        {
            this.Model = model;
            this.SerialInfoList = serialInfoList;
            WifiConnectSetting = wifiConnectSetting;
        }
        #endregion

        #region Properties
        public InstrumentCommunicationModel Model { get; set; }

        /// <summary>
        /// Not set by the constructor, so it is null until something assigns it.
        /// </summary>
        public InstrumentCommunicationSetting ConnectedSetting { get; set; }

        public WifiConnectSetting WifiConnectSetting { get; }

        public IEnumerable<SerialPortInfo> SerialInfoList { get; }
        #endregion
    }
}
