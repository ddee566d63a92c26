/*
 * Finds measuring instruments and connects to them. Discovery has two paths: serial ports filtered
 * through WMI and probed by sensor plugins, and the device list from CmmisdkAdaptor. A single
 * setting can also be probed to report which instrument answers, and connection exceptions are
 * turned into localized multi-line messages. Plugins, dialog requests, demo state and the actual
 * connect all come from the injected IInstrumentCommunicationUser. WLAN discovery goes straight to
 * CmmisdkAdaptor. Connect, port search and device probing each hold a waiter object from the
 * injected factory, which is disposed when the call ends.
 */
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.Request;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;

namespace DradeVio.Welrevel.Libs.Nx.InstrumentCommunication
{
    public class InstrumentCommunicationModel
    {
        /// <summary>
        /// The injected user supplies the plugin collection, the interaction requests, demo-mode
        /// state and recent settings. It also performs the connect and settings-update calls, and
        /// most public members here forward to it.
        /// </summary>
        private IInstrumentCommunicationUser _user;
        /// <summary>
        /// Connect and TryConnect assign this before calling the user, so it holds the requested
        /// settings even when the user's connect throws. It stays null until the first connect.
        /// </summary>
        private IEnumerable<InstrumentCommunicationSetting> _currentSettings = null;
        /// <summary>
        /// Set once from the constructor argument, which defaults to false.
        /// </summary>
        private bool isSim;
        /// <summary>
        /// Connect, TryConnect, the port search and the device probe each create one instance and
        /// hold it in a using block. It is disposed when the operation ends, including when the
        /// operation throws.
        /// </summary>
        private IWaiterFactory _waiterFactory;

        public InstrumentCommunicationModel(IInstrumentCommunicationUser user, IWaiterFactory waiter, bool isSimMode = false)
        {
            _user = user;
            _waiterFactory = waiter;
            isSim = isSimMode;
        }

        /// <summary>
        /// These four request properties read the user's object on every access instead of caching
        /// it, so a caller always sees what the user currently exposes.
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get { return _user.MyMessageWindowRequest; }
        }

        public WelrevelInteractionRequest<SelectInstrumentDialogRequest> SelectInstrumentFromAutoDetectedRequest
        {
            get { return _user.SelectInstrumentRequest; }
        }

        public WelrevelInteractionRequest<InstrumentMultiConnectSettingRequest> MultiConnectRequest
        {
            get { return _user.MultiConnectRequest; }
        }

        public WelrevelInteractionRequest<InstrumentCommunicationSettingRequest> InstrumentCommunicationSettingRequest
        {
            get { return _user.InstrumentCommunicationSettingRequest; }
        }
        /// <summary>
        /// Exceptions from the user's Connect or UpdateCommunicationSettings reach the caller;
        /// TryConnect is the variant that returns a bool instead. The settings are logged before
        /// the waiter is created, so the log shows the request even when connecting fails.
        /// </summary>
        public void Connect(IEnumerable<InstrumentCommunicationSetting> communicationSettings)
        {
            TheLogger.AnalyseDebug(string.Empty);
            LogCommunicationSettings(communicationSettings);

            using (_waiterFactory.CreateInstance())
            {
                _currentSettings = communicationSettings;
                _user.Connect(communicationSettings);
                // Reached only when the user's Connect returned without throwing, so the settings
                // are updated only after a successful connect.
                _user.UpdateCommunicationSettings(communicationSettings);
            }
        }
        /// <summary>
        /// Runs the same sequence as Connect, but any exception is caught, its message is logged as
        /// an error, and false is returned. True means both the user's Connect and
        /// UpdateCommunicationSettings completed.
        /// </summary>
        public bool TryConnect(IEnumerable<InstrumentCommunicationSetting> communicationSettings)
        {
            // Count() walks the settings once just for this log line. An empty sequence logs 0 and
            // still goes on to the user's connect.
            TheLogger.AnalyseDebug("Connected Sensor Count: " + communicationSettings.Count().ToString());
            LogCommunicationSettings(communicationSettings);
            try
            {

                using (_waiterFactory.CreateInstance())
                {
                    _currentSettings = communicationSettings;
                    _user.Connect(communicationSettings);
                    _user.UpdateCommunicationSettings(communicationSettings);
                }
                return true;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes one Info line per setting with its names, serial port parameters, IP address and
        /// transport flags. Concatenation and string.Format("{0}", x) both render null values as
        /// empty text, so missing fields do not stop the log.
        /// </summary>
        private void LogCommunicationSettings(IEnumerable<InstrumentCommunicationSetting> communicationSettings)
        {
            foreach (InstrumentCommunicationSetting setting in communicationSettings)
            {
                TheLogger.Info(
                "InstrumentName: " + setting.InstrumentName +
                    ",RegistrationName: " + setting.RegistrationName +
                    ",SerialNumber: " + setting.SerialNumber +
                    ",ComPortNumber: " + setting.ComPortNumber +
                    " Baudrate: " + string.Format("{0}", setting.Baudrate) +
                    " Parity: " + string.Format("{0}", setting.Parity) +
                    " StopBits: " + string.Format("{0}", setting.StopBits) +
                    " DataBits: " + string.Format("{0}", setting.DataBits) +
                    " Handshake: " + string.Format("{0}", setting.Handshake) +
                    ",IPAddress: " + setting.IPAddress +
                    " IsWifiConnect: " + string.Format("{0}", setting.IsWifiConnect) +
                    " IsBluetooth: " + string.Format("{0}", setting.IsBluetooth) +
                    " Id: " + string.Format("{0}", setting.Id));
            }
        }

        /// <summary>
        /// Builds the list of instruments found on serial ports. Devices reported by the SDK are
        /// added first, flagged true for both booleans of SerialPortInfo. The ports they occupy are
        /// then removed, and each supported legacy plugin probes the ports that remain.
        /// </summary>
        public List<SerialPortInfo> SearchInstrumentsFromPort()
        {
            TheLogger.AnalyseDebug(string.Empty);
            using (_waiterFactory.CreateInstance())
            {
                SensorPluginCollection sensorPlugin = _user.Plugins;
                // The pipeline runs in this order: vendor filter from WMI, numeric sort, then an
                // open test. Ports that cannot be opened, for example ones already in use, drop
                // out before any plugin probes them.
                List<string> portNums = SortPortNames(FilterPortByVenderID()).Where((i) => CanOpenPort(i)).ToList();
                List<SerialPortInfo> deviceList = new List<SerialPortInfo>();

                //get sensor using cmmi sdk
                Dictionary<int, string> portDeviceList = SearchInstrumentUsingSDK();
                // Each key is a COM port number. For example, key 5 becomes "COM5", which is
                // removed from portNums so legacy plugins never probe a port the SDK already
                // reported.
                foreach (KeyValuePair<int, string> keyValue in portDeviceList)
                {
                    (string sensorName, string serialNo) = CmmisdkAdaptor.GetInstrumentNameAndSerialNumber(keyValue.Value);
                    string port = "COM" + keyValue.Key.ToString();
                    deviceList.Add(new SerialPortInfo(sensorName, serialNo, keyValue.Key, true, true));
                    // Remove changes nothing when the port is not in the filtered list, for
                    // example an SDK port that failed the open test or the vendor filter.
                    portNums.Remove(port);
                }

                //get sensor using sensor plug-in
                foreach (string support in AutoInstrumentConnecter.SUPPORT_INSTRUMENTLIST)
                {
                    KeyValuePair<int, ISensorPlugin> keyValue = sensorPlugin.Items.FirstOrDefault(i => i.Value.InstrumentName == support);
                    // FirstOrDefault on the dictionary yields a default pair with a null Value
                    // when no plugin matches, so this check skips names that have no plugin.
                    if (keyValue.Value != null)
                    {
                        SetDeviceListForLegacyInstrument(keyValue, portNums, deviceList);
                    }
                }
                return deviceList;
            }
        }

        /// <summary>
        /// Probes one setting and returns what answers without keeping a connection open. There are
        /// four outcomes: demo mode gives one demo entry; a plugin without the SDK connects over
        /// serial; an SDK plugin with neither flag lists every SDK device; otherwise a Bluetooth or
        /// Wi‑Fi connect is made. Every sensor opened here is disposed before returning.
        /// </summary>
        public IEnumerable<InstrumentCommunicationSetting> GetConnectedDevices(InstrumentCommunicationSetting setting, bool isBluetoothConnected = false, bool isWifiConnect = false)
        {
            TheLogger.AnalyseDebug(string.Empty);
            using (_waiterFactory.CreateInstance())
            {
                List<InstrumentCommunicationSetting> result = new List<InstrumentCommunicationSetting>();

                // The plugin is chosen by exact InstrumentName match, taking the first in the
                // collection's enumeration order.
                ISensorPlugin Plugin = _user.Plugins.Items.Values.FirstOrDefault(p => p.InstrumentName == setting.InstrumentName);

                if (this.IsDemoMode())
                {
                    SensorMode AbSensorMode = new SensorMode(SensorModeEnum.Demo);
                    if (!this.IsDemoMode() && this.isSim)
                    {
                        AbSensorMode.Mode = SensorModeEnum.Sim;
                    }
                    // In demo mode the plugin's demo sensor supplies the name and serial. The
                    // entry is marked IsDemo, and the sensor is disposed before a one-entry list
                    // is returned.
                    ISensor AbSensor = Plugin.ConnectDemo(AbSensorMode);

                    InstrumentCommunicationSetting communicationSetting2 = new InstrumentCommunicationSetting()
                    {
                        InstrumentName = AbSensor.Info.Name.DispString,
                        SerialNumber = AbSensor.Info.Serial.DispString,
                        IsDemo = true
                    };
                    result.Add(communicationSetting2);
                    AbSensor.Dispose();
                    AbSensor = null;
                    return result;
                }

                // Plugins that do not use the SDK connect through the serial argument built from
                // the setting. The entry copies the port and line parameters from the request and
                // takes the name and serial from the device that answered.
                if (!Plugin.IsUseSdk)
                {
                    ISensor sensor = Plugin.Connect((setting).ConvertToSerialSensorArg());
                    InstrumentCommunicationSetting communicationSetting = new InstrumentCommunicationSetting()
                    {
                        InstrumentName = sensor.Info.Name.DispString,
                        SerialNumber = sensor.Info.Serial.DispString,
                        ComPortNumber = setting.ComPortNumber,
                        Baudrate = setting.Baudrate,
                        DataBits = setting.DataBits,
                        Parity = setting.Parity,
                        StopBits = setting.StopBits,
                        Handshake = setting.Handshake
                    };
                    result.Add(communicationSetting);
                    // Disposing right after reading Info makes this a probe only; the lasting
                    // connection is made later through Connect.
                    sensor.Dispose();
                    sensor = null;
                    return result;
                }

                // Every device the SDK lists is returned, each tagged with the request's
                // RegistrationName. For example, entries {3: a, 7: b} give two settings with
                // ComPortNumber "COM3" and "COM7". Both flags are false here, so the blocks below
                // are skipped and the list is returned at the end, possibly empty.
                if (isBluetoothConnected == false && isWifiConnect == false)
                {
                    CmmisdkAdaptor.GetDeviceList(out Dictionary<int, string> deviceDictionary);
                    foreach (KeyValuePair<int, string> entry in deviceDictionary)
                    {
                        int port = entry.Key;
                        (string sensorName, string serialNo) = CmmisdkAdaptor.GetInstrumentNameAndSerialNumber(entry.Value);

                        InstrumentCommunicationSetting tempSetting = new InstrumentCommunicationSetting()
                        {
                            InstrumentName = sensorName,
                            SerialNumber = serialNo,
                            ComPortNumber = $"COM{port}",
                            RegistrationName = setting.RegistrationName
                        };

                        result.Add(tempSetting);
                    }
                }

                // Bluetooth is checked before Wi‑Fi and returns at once, so when both flags are
                // true only a Bluetooth entry is produced.
                if (isBluetoothConnected)
                {
                    ISensor sensor = Plugin.Connect(setting.ConvertToSerialSensorArg());
                    InstrumentCommunicationSetting communicationSetting = new InstrumentCommunicationSetting()
                    {
                        InstrumentName = sensor.Info.Name.DispString,
                        SerialNumber = sensor.Info.Serial.DispString,
                        ComPortNumber = setting.ComPortNumber,
                        RegistrationName = setting.RegistrationName,
                        IsBluetooth = true
                    };
                    result.Add(communicationSetting);
                    // Only the Bluetooth and Wi‑Fi probes call SetShutDownDisable before Dispose;
                    // the serial and demo probes dispose without it.
                    sensor.SetShutDownDisable();
                    sensor.Dispose();
                    sensor = null;
                    return result;
                }
                if (isWifiConnect)
                {
                    ISensor sensor = Plugin.Connect(setting.ConvertToSerialSensorArg());
                    InstrumentCommunicationSetting communicationSetting = new InstrumentCommunicationSetting()
                    {
                        InstrumentName = sensor.Info.Name.DispString,
                        SerialNumber = sensor.Info.Serial.DispString,
                        ComPortNumber = setting.ComPortNumber,
                        RegistrationName = setting.RegistrationName,
                        IsWifiConnect = true
                    };
                    result.Add(communicationSetting);
                    sensor.SetShutDownDisable();
                    sensor.Dispose();
                    sensor = null;
                    return result;
                }

                // Reached only after the SDK listing branch, with whatever that branch collected.
                return result;
            }
        }

        /// <summary>
        /// The WLAN methods pass their arguments straight to CmmisdkAdaptor after a debug log, with
        /// no check of the array's length or values.
        /// </summary>
        public void SetWLANBroadcast(int[] ipAddress)
        {
            TheLogger.AnalyseDebug(string.Empty);
            CmmisdkAdaptor.SetWLANBroadcast(ipAddress);
        }
        public void GetWLANBroadcast(int[] ipAddress)
        {
            TheLogger.AnalyseDebug(string.Empty);
            CmmisdkAdaptor.GetWLANBroadcast(ipAddress);
        }
        /// <summary>
        /// The device count is written back through the ref parameter by the adaptor.
        /// </summary>
        public void SearchWLanDevice(ref int outCount)
        {
            TheLogger.AnalyseDebug(string.Empty);
            CmmisdkAdaptor.SearchWLANDevice(ref outCount);
        }

        public InstrumentCommunicationSetting GetWLanCommunicationSetting(int index)
        {
            TheLogger.AnalyseDebug($"index:{index}");
            int[] ipData = new int[4];
            int serialNo = 0;
            string sensorName = "";

            CmmisdkAdaptor.GetWLANDevice(index, ref ipData, ref serialNo, ref sensorName);
            return new InstrumentCommunicationSetting()
            {
                IPAddress = string.Join(".", ipData),
                InstrumentName = sensorName,
                SerialNumber = $"{serialNo}"
            };
        }

        public IEnumerable<ISensorPlugin> SensorPlugins()
        {
            TheLogger.AnalyseDebug(string.Empty);
            return _user.Plugins.Items.Values;
        }

        /// <summary>
        /// Returns null when no plugin's InstrumentName equals the setting's InstrumentName,
        /// including when the setting's name is null.
        /// </summary>
        public ISensorPlugin GetSensorPlugin(InstrumentCommunicationSetting setting)
        {
            TheLogger.AnalyseDebug(string.Empty);
            return _user.Plugins.Items.Values.FirstOrDefault(p => p.InstrumentName == setting.InstrumentName);
        }

        public IEnumerable<InstrumentCommunicationSetting> GetRecentInstrumentCommunicationSettings()
        {
            TheLogger.AnalyseDebug(string.Empty);
            return _user.GetRecentInstrumentCommunicationSettings();
        }
        public bool IsConnectSensorFeatureAvailable()
        {
            TheLogger.AnalyseDebug(string.Empty);
            return _user.IsConnectSensorFeatureAvailable();
        }
        /// <summary>
        /// Returns true regardless of the user's state.
        /// </summary>
        public bool IsDisConnectSensorFeatureAvailable()
        {
            TheLogger.AnalyseDebug(string.Empty);

            return true;
        }
        public bool IsDemoMode()
        {
            TheLogger.AnalyseDebug(string.Empty);
            return _user.IsDemoMode();
        }
        /// <summary>
        /// Builds the text shown for a failed operation. It picks a title, an optional content line
        /// and up to four solution lines from the exception type, the setting's transport and
        /// whether the plugin uses the SDK. The exception, the current stack and the setting are
        /// logged as errors first, even when a message overrides the text.
        /// </summary>
        public string GetCommunicationErrorString(Exception exception, InstrumentCommunicationSetting comSetting, ISensorPlugin plugin, string message = null)
        {
            TheLogger.AnalyseDebug(string.Empty);
            var title = string.Empty;
            var content = string.Empty;
            var solution1 = string.Empty;
            var solution2 = string.Empty;
            var solution3 = string.Empty;
            var solution4 = string.Empty;
            StringBuilder sb = new StringBuilder();

            TheLogger.Error($"{exception}");
            TheLogger.Error(Environment.StackTrace);
            TheLogger.Error(comSetting?.ToString());

            // A non-null message replaces the whole classification. Content and solutions stay
            // empty, so the result is exactly that message.
            if (message != null)
            {
                title = message;
            }
            else
            {
                title = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_Exception_Title");
                // Sensor exceptions are matched by type in the order written, so a type tested
                // earlier wins over later branches it would also satisfy.
                if (exception is WelrevelSensorException)
                {
                    var welrevelSensorEx = exception as WelrevelSensorException;
                    if (welrevelSensorEx is NoConnectSensorException)
                    {
                        content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_NoConnectSensor_Content");
                    }
                    else if (welrevelSensorEx is ConnectFailedSensorException || (welrevelSensorEx is WelrevelArgumentOutOfRangeSensorException && welrevelSensorEx.Message != null && welrevelSensorEx.Message.IndexOf("is empty.") != -1))
                    {
                        // Reached for ConnectFailedSensorException and for an out-of-range sensor
                        // exception whose message contains "is empty.". A Wi‑Fi setting is tested
                        // before the SDK check and gets two Wi‑Fi solutions. SDK plugins get only
                        // the no-sensor text, and all others get four solutions.
                        if (comSetting != null && comSetting.IsWifiConnect)
                        {
                            content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Content");
                            solution1 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution1_WiFi");
                            solution2 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution2_WiFi");
                        }
                        else if (plugin != null && plugin.IsUseSdk)
                        {
                            content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_NoConnectSensor_Content");
                        }
                        else
                        {
                            content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Content");
                            solution1 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution1");
                            solution2 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution2");
                            solution3 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution3");
                            solution4 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution4");
                        }
                    }
                    else if (welrevelSensorEx is SerialPortSensorException)
                    {
                        content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_NoAccess_Content");
                    }
                    else if (welrevelSensorEx is TimeoutSensorException || welrevelSensorEx is ReceivedDataEndFuncSensorException)
                    {
                        // For timeouts and end-of-data failures, SDK plugins get a single content
                        // line. Among the others, instruments accepted by
                        // IncludeBaudateSettingInstrument get four solutions, and the rest get the
                        // first three.
                        if (plugin != null && plugin.IsUseSdk)
                        {
                            content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_NoConnectOtherSensor_Content");
                        }
                        else if (IncludeBaudateSettingInstrument(comSetting?.InstrumentName))
                        {
                            content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Content");
                            solution1 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution1");
                            solution2 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution2");
                            solution3 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution3");
                            solution4 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution4");
                        }
                        else
                        {
                            content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Content");
                            solution1 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution1");
                            solution2 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution2");
                            solution3 = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_ConnectFailed_Solution3");
                        }
                    }
                    else if (welrevelSensorEx is WelrevelArgumentOutOfRangeSensorException)
                    {
                        // Out-of-range sensor exceptions whose message does not contain "is
                        // empty." show their own message as the content.
                        content = welrevelSensorEx.Message;
                    }
                    else if (welrevelSensorEx is DisableConditionSensorException)
                    {
                        content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSetting_DisableCondition_Content");
                    }
                    else
                    {
                        //Set default
                        content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_NoConnectSensor_Content");
                    }
                }
                else
                {
                    // Non-sensor exceptions: demo and runtime exceptions show their own Message,
                    // and any unmatched type also falls back to exception.Message.
                    if (exception is WelrevelDemoInstrumentConnectException demoEx)
                    {
                        content = demoEx.Message;
                    }
                    else if (exception is WelrevelSetMeasurementConditionCancelException)
                    {
                        // This case replaces the title and leaves the content empty, so the output
                        // is only the cancel title.
                        title = TheGlobalization.Default.T("MeasureAbility", "MeasureAbility_Measurement_Cancel");
                    }
                    else if (exception is WelrevelNotSameSensorException)
                    {
                        content = TheGlobalization.Default.T("WelrevelException", "WelrevelNotSameSensorException");
                    }
                    else if (exception is WelrevelDeviceNotFoundException)
                    {
                        content = TheGlobalization.Default.T("WelrevelException", "WelrevelDeviceNotFoundException");
                    }
                    else if (exception is WelrevelRuntimeException)
                    {
                        content = exception.Message;
                    }
                    else if (exception is ArgumentOutOfRangeException)
                    {
                        // ArgumentOutOfRangeException reuses the same not-same-sensor text as
                        // WelrevelNotSameSensorException.
                        content = TheGlobalization.Default.T("WelrevelException", "WelrevelNotSameSensorException");
                    }
                    else if (exception is System.IO.IOException)
                    {
                        content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_NoConnectOtherSensor_Content");
                    }
                    else if (exception is System.UnauthorizedAccessException)
                    {
                        content = TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow", "InstrumentCommunicationSettingRw_NoConnectSensor_Content");
                    }
                    else
                    {
                        content = exception.Message;
                    }
                }
            }

            // Each non-empty part goes on its own line after the title, and empty parts add no
            // blank lines. For example, a Wi‑Fi connect failure gives four lines: title, content,
            // solution1, solution2.
            sb.Append(title);

            if (content != string.Empty)
            {
                sb.AppendLine().Append(content);
            }
            if (solution1 != string.Empty)
            {
                sb.AppendLine().Append(solution1);
            }
            if (solution2 != string.Empty)
            {
                sb.AppendLine().Append(solution2);
            }
            if (solution3 != string.Empty)
            {
                sb.AppendLine().Append(solution3);
            }
            if (solution4 != string.Empty)
            {
                sb.AppendLine().Append(solution4);
            }

            return sb.ToString();
        }
        /// <summary>
        /// Compares the name with four localized instrument names, so a match depends on the
        /// strings of the current language. Null or empty returns false before any lookup.
        /// </summary>
        private bool IncludeBaudateSettingInstrument(string instName)
        {
            TheLogger.AnalyseDebug("State=" + instName);
            if (string.IsNullOrEmpty(instName))
            {
                return false;
            }

            if (instName == TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow",
                    "Before_Connection_InstName_FD9") ||
                instName == TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow",
                    "Before_Connection_InstName_NA46_48") ||
                instName == TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow",
                    "Before_Connection_InstName_CIM") ||
                instName == TheGlobalization.Default.T("InstrumentCommunicationSettingRwWindow",
                    "Before_Connection_InstName_RE5500"))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Orders port names by the first run of digits in each name, numerically rather than by
        /// text. For example, ["COM10","COM3","LPT"] gives ["COM3","COM10"]: "LPT" has no digits
        /// and is dropped.
        /// </summary>
        private List<string> SortPortNames(List<string> ports)
        {
            TheLogger.AnalyseDebug(string.Empty);

            // A null list trips the assertion before the loop would dereference it.
            WelrevelAssert.Assert(ports != null);

            Regex numbers = new Regex(@"\d+");
            Dictionary<int, string> portList = new Dictionary<int, string>();
            foreach (string port in ports)
            {
                Match match = numbers.Match(port);
                if (match.Success)
                {
                    int number = int.Parse(match.Groups[0].Value);
                    // When two names share a number, the first one seen is kept and later ones are
                    // dropped.
                    if (!portList.ContainsKey(number))
                    {
                        portList.Add(number, port);
                    }
                }
            }
            return portList.OrderBy(x => x.Key).Select(x => x.Value).ToList();
        }

        /// <summary>
        /// Asks WMI for every serial port and keeps the DeviceID, such as "COM4", of those whose
        /// PNPDeviceID carries a fixed vendor code.
        /// </summary>
        private List<string> FilterPortByVenderID()
        {
            TheLogger.AnalyseDebug(string.Empty);
            List<string> result = new List<string>();

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM WIN32_SerialPort"))
            {
                foreach (ManagementObject manageObject in searcher.Get())
                {
                    string[] parts = ((string)manageObject["PNPDeviceID"]).Split('\\');
                    // Uses the second-to-last backslash segment of the device id. For
                    // "USB\VID_1234&PID_5678\X" that segment is "VID_1234&PID_5678", and
                    // characters 4 to 7 give "1234".
                    string code = parts[parts.Length - 2];

                    // Requiring more than seven characters keeps Substring(4, 4) within range;
                    // shorter segments are skipped.
                    if (code.Length > 7)
                    {
                        string vendorID = code.Substring(4, 4);
                        string portName = manageObject["DeviceID"].ToString();

                        // The comparison is exact and case-sensitive, so ports with any other code
                        // are left out.
                        if (vendorID == "0840")
                        {
                            result.Add(portName);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reports whether the port can be opened at 9600 baud, 8 data bits, no parity and one stop
        /// bit. The port is closed again at once, and any exception, such as the port being in use
        /// or missing, yields false.
        /// </summary>
        private bool CanOpenPort(string port)
        {
            TheLogger.AnalyseDebug("state=" + port);
            try
            {
                using (var sPort = new SerialPort(port))
                {
                    sPort.BaudRate = 9600;
                    sPort.Parity = Parity.None;
                    sPort.DataBits = 8;
                    sPort.StopBits = StopBits.One;

                    TheLogger.AnalyseDebug("Begin Open=");
                    sPort.Open();

                    TheLogger.AnalyseDebug("Open Done =");
                    sPort.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Asks one legacy plugin which sensors answer on the given ports and appends one
        /// SerialPortInfo per answer, using the plugin's CanMultiConnect and false for the other
        /// flag. Returns true when at least one sensor was found.
        /// </summary>
        private bool SetDeviceListForLegacyInstrument(KeyValuePair<int, ISensorPlugin> plugin, List<string> portNums, List<SerialPortInfo> deviceList)
        {
            TheLogger.AnalyseDebug(string.Empty);

            bool isUsed = false;
            // ToList passes a copy, so the plugin cannot change the caller's port list.
            IReadOnlyDictionary<ISensorArg, ISensorInfo> readOnlyDictionary = plugin.Value.GetAvailableSensors(portNums.ToList());
            if (readOnlyDictionary != null && readOnlyDictionary.Any())
            {
                foreach (ISensorArg sensorArg in readOnlyDictionary.Keys)
                {
                    // Each key is treated as a SerialSensorArg, and the first three characters of
                    // its ComPort are dropped before parsing. For example, "COM12" becomes "12",
                    // which becomes 12.
                    string port = ((SerialSensorArg)sensorArg).ComPort.Remove(0, 3);
                    deviceList.Add(new SerialPortInfo(
                        (string)readOnlyDictionary[sensorArg].Name,
                        (string)readOnlyDictionary[sensorArg].Serial,
                        int.Parse(port),
                        false,
                        plugin.Value.CanMultiConnect
                        ));
                }
                isUsed = true;
            }
            return isUsed;
        }

        /// <summary>
        /// Returns the SDK's device list keyed by COM port number, with the adaptor's description
        /// string as the value. That string is later split into name and serial by
        /// GetInstrumentNameAndSerialNumber.
        /// </summary>
        private Dictionary<int, string> SearchInstrumentUsingSDK()
        {
            TheLogger.AnalyseDebug(string.Empty);
            CmmisdkAdaptor.GetDeviceList(out Dictionary<int, string> deviceDictionary);
            return deviceDictionary;
        }
    }
}
