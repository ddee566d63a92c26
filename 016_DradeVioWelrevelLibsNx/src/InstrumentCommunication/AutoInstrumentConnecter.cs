/*
 * Connects to serial-port instruments found by the communication model, either automatically or by
 * asking the user through raised interaction requests. The single-connect path keeps only ports
 * whose instrument name is in SUPPORT_INSTRUMENTLIST. With exactly one match it connects at once;
 * with several it hands them to a selection dialog. The multi-connect path keeps ports marked
 * CanMultiConnect and passes their settings to a multi-connect request. Both paths show a
 * localized error when no port reports an instrument, and the boolean result tells the caller
 * whether the flow went on.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.Request;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Libs.Nx.InstrumentCommunication
{
    /// <summary>
    /// The model, waiter factory and Wi-Fi setting are all supplied by the constructor; only the
    /// model and the Wi-Fi setting are read by the methods shown.
    /// </summary>
    public class AutoInstrumentConnecter
    {
        private IWaiterFactory _waiterFactory;

        private InstrumentCommunicationModel _instrumentCommunicationModel;

        private WifiConnectSetting _wifiSetting;

        public AutoInstrumentConnecter(InstrumentCommunicationModel model, IWaiterFactory waiterFactory, WifiConnectSetting wifiConnectSetting)
        {
            _instrumentCommunicationModel = model;
            _waiterFactory = waiterFactory;
            _wifiSetting = wifiConnectSetting;
        }

        /// <summary>
        /// Returns false when no supported instrument is found or when connecting throws
        /// WelrevelSensorException, and true otherwise, including when the choice is left to the
        /// selection dialog.
        /// </summary>
        public bool ExecuteAutoConnect()
        {
            TheLogger.AnalyseDebug("", "AutoInstrumentConnecter", "ExecuteAutoConnect");
            List<SerialPortInfo> list = _instrumentCommunicationModel.SearchInstrumentsFromPort();
            
            List<SerialPortInfo> allDetectedInstruments = new List<SerialPortInfo>();
            // Results are grouped in SUPPORT_INSTRUMENTLIST order, not port order; e.g. ports A
            // (unsupported), B and C (both supported) give [B, C] or [C, B] depending on where
            // their names sit in that list.
            foreach(var supportInstrument in SUPPORT_INSTRUMENTLIST)
            {
                allDetectedInstruments.AddRange(list.Where(x => x.InstrumentName == supportInstrument));
            }

            //Check exist instrument
            if (!allDetectedInstruments.Any())
            {
                // The error has an empty callback, so raising it does not change what this method
                // returns.
                _instrumentCommunicationModel.MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T("MSG_1425"), TheGlobalization.Default.T("ID_0044")),
                messageWindowRequest =>
                {
                });
                return false;
            }
            try
            {
                // One match connects directly; two or more, e.g. [B, C], go to the selection
                // dialog instead.
                if (allDetectedInstruments.Count() == 1)
                {
                    _instrumentCommunicationModel.GetRecentInstrumentCommunicationSettings();
                    InstrumentCommunicationSetting setting = new InstrumentCommunicationSetting();
                    setting.InstrumentName = allDetectedInstruments.FirstOrDefault().InstrumentName;
                    setting.SerialNumber = allDetectedInstruments.FirstOrDefault().SerialNumber;
                    // PortNumber is turned into a Windows port name, e.g. 3 becomes "COM3".
                    setting.ComPortNumber = string.Format("COM{0}", allDetectedInstruments.FirstOrDefault().PortNumber); ;
                    TheLogger.AnalyseDebug("Auto Detect Instrument Info : " + setting.InstrumentName + " ・ " + setting.SerialNumber + " ・ " + setting.ComPortNumber, "AutoInstrumentConnecter", "ExecuteAutoConnect");
                    // Evaluated before Connect, so it compares against the recent settings as they
                    // were read before this connection.
                    var isShowDialog = IsShowDialogAnotherConnection(setting);
                    _instrumentCommunicationModel.Connect(new List<InstrumentCommunicationSetting> { setting });
                    // The notice is shown after the connection attempt, and only when earlier
                    // instruments exist but none matches this one.
                    if(isShowDialog)
                    {
                        _instrumentCommunicationModel.MyMessageWindowRequest.Raise(MessageWindowRequest.Question(TheGlobalization.Default.T("MSG_1439"), TheGlobalization.Default.T("ID_0016"), WelrevelStandardButton.OK, WelrevelStandardButton.OK, MessageWindowRequest.MessageLevel.Low),
                        messageWindowRequest =>
                        {
                        });
                    }

                }
                else
                {
                    TheLogger.AnalyseDebug("Multi device detected. Display device select window.", "AutoInstrumentConnecter", "ExecuteAutoConnect");
                    //Request select instruments model and port
                    var selectInstrumentDialogRequest = new SelectInstrumentDialogRequest(_instrumentCommunicationModel, allDetectedInstruments, _wifiSetting);
                    // The dialog request receives the model, every detected candidate and the
                    // Wi-Fi setting, and the connection happens there rather than here.
                    _instrumentCommunicationModel.SelectInstrumentFromAutoDetectedRequest.Raise(selectInstrumentDialogRequest);
                    return true;
                }
            }
            catch (WelrevelSensorException ex)
            {
                // Only sensor exceptions are logged and turned into false; any other exception
                // type propagates to the caller.
                TheLogger.Error(ex.Message, "AutoInstrumentConnecter", "ExecuteAutoConnect");
                return false;
                
            }
            return true;
        }

        /// <summary>
        /// Unlike the single-connect path, ports are not filtered by SUPPORT_INSTRUMENTLIST;
        /// eligibility depends only on each port's CanMultiConnect flag.
        /// </summary>
        public bool ExecuteAutoConnectMultiple()
        {
            TheLogger.AnalyseDebug("", "AutoInstrumentConnecter", "ExecuteAutoConnectMultiple");
            List<SerialPortInfo> list = _instrumentCommunicationModel.SearchInstrumentsFromPort();

            //Check exist instrument
            if (!list.Any())
            {
                _instrumentCommunicationModel.MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T("MSG_1425"), TheGlobalization.Default.T("ID_0044")),
                messageWindowRequest =>
                {
                });
                return false;
            }
            List<InstrumentCommunicationSetting> settings = new List<InstrumentCommunicationSetting>();
            foreach (SerialPortInfo item in list)
            {
                if (item.CanMultiConnect)
                {
                    // The registration name starts out as the instrument name, and the port number
                    // is formatted the same way as in the single-connect path.
                    settings.Add(new InstrumentCommunicationSetting {
                        RegistrationName = item.InstrumentName,
                        InstrumentName = item.InstrumentName,
                        SerialNumber = item.SerialNumber,
                        ComPortNumber = string.Format("COM{0}", item.PortNumber)
                    });
                }
            }
            // Ports exist but none supports multi-connect, so a different localized error is
            // raised.
            if(settings.Any())
            {
                _instrumentCommunicationModel.MultiConnectRequest.Raise(new InstrumentMultiConnectSettingRequest(_instrumentCommunicationModel, settings));
                return true;
            }
            else
            {
                _instrumentCommunicationModel.MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T("MSG_1517"), TheGlobalization.Default.T("ID_0044")));
                return true;
            }
        }

        /// <summary>
        /// Returns false when there is no recent history, and true only when none of the recent
        /// settings matches both name and serial number. For example, with recent [{X, 001}], a
        /// detected {X, 002} gives true and {X, 001} gives false.
        /// </summary>
        private bool IsShowDialogAnotherConnection(InstrumentCommunicationSetting setting)
        {
            TheLogger.AnalyseDebug("", "AutoInstrumentConnecter", "IsShowDialogAnotherConnection");
            var recentSettings = _instrumentCommunicationModel.GetRecentInstrumentCommunicationSettings();
            if(recentSettings.Count()<1)
            {
                return false;
            }
            return !recentSettings.Any(i => i.InstrumentName == setting.InstrumentName && i.SerialNumber == setting.SerialNumber);
        }

        /// <summary>
        /// 機種ごとの名称一覧
        /// </summary>
        public readonly static List<string> SUPPORT_INSTRUMENTLIST = new List<string>
        {
            TheGlobalization.Default.T("SYM_51032"),
            TheGlobalization.Default.T("SYM_51033"),
            TheGlobalization.Default.T("SYM_51080"),
            TheGlobalization.Default.T("SYM_51147"),
            TheGlobalization.Default.T("SYM_51155"),
            TheGlobalization.Default.T("SYM_51156"),
        };
    }
}
