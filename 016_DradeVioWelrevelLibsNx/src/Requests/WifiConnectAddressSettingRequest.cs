/*
 * Hands an instrument communication model, its communication setting and a Wi-Fi connection
 * setting to the Wi-Fi address setup. The three references are fixed when the object is built and
 * exposed read-only. The only member that changes afterwards is DialogResult, which starts false
 * and is the only value the receiver can write back.
 */
using DradeVio.Welrevel.Libs.Nx.InstrumentCommunication;
using DradeVio.Welrevel.Libs.Sensor;

/// <summary>
/// Wi-FiアドレスをWiziardに渡すクラス
/// </summary>
namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    /// Wi-FI設定依頼
    /// </summary>
    public class WifiConnectAddressSettingRequest : Infrastructure.IWelrevelRequest
    {
        /// <summary>
        /// The three readonly fields are assigned once in the constructor and have no setters, so
        /// the request always exposes the references it was built with.
        /// </summary>
        private readonly InstrumentCommunicationModel model;
        private readonly InstrumentCommunicationSetting setting;
        private readonly WifiConnectSetting wifiSetting;

        /// <summary>
        /// model情報
        /// </summary>
        public InstrumentCommunicationModel Model
        {
            get { return model; }
        }

        /// <summary>
        /// 通信設定
        /// </summary>
        public InstrumentCommunicationSetting CommunicationSetting
        {
            get { return setting; }
        }

        /// <summary>
        /// WI-FI設定
        /// </summary>
        public WifiConnectSetting WifiConnectSetting
        {
            get { return wifiSetting; }
        }

        /// <summary>
        /// Default false; it becomes true only if the receiving code sets it.
        /// </summary>
        private bool dialogResult;
        public bool DialogResult
        {
            get
            {
                return dialogResult;
            }
            set
            {
                dialogResult = value;
            }
        }

        public WifiConnectAddressSettingRequest(InstrumentCommunicationModel model, InstrumentCommunicationSetting setting, WifiConnectSetting wifiSetting)
        {
            this.model = model;
            this.setting = setting;
            this.wifiSetting = wifiSetting;
        }
    }
}
