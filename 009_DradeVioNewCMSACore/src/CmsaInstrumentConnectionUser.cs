/*
 * Manages one instrument connection at a time. The current sensor starts as NullSensor. Connect
 * chooses a plugin by the instrument name of the first setting, connects through it, gives the
 * sensor a new CalibrationHistoryRepository, and then stores the settings. Both disconnect methods
 * dispose the real sensor and go back to NullSensor; one lets Dispose errors propagate, the other
 * logs them.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.InstrumentCommunication;
using DradeVio.Welrevel.Libs.Nx.Request;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.NewCMSA.Core
{
    public class CmsaInstrumentConnectionUser : BindableBase, IInstrumentCommunicationUser
    {
        private ISensor _currentSensor;
        private InstrumentCommunicationSettingCollection _instrumentCommunicationCollection;

        public CmsaInstrumentConnectionUser(InstrumentCommunicationSettingCollection settingCollection)
        {
            // NullSensor stands in while nothing is connected, so ConnectedSensor returns it
            // rather than null.
            this._currentSensor = NullSensor.Instance;

            InstrumentCommunicationSettingRequest = new WelrevelInteractionRequest<InstrumentCommunicationSettingRequest>();
            MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            SelectInstrumentRequest = new WelrevelInteractionRequest<SelectInstrumentDialogRequest>();
            MultiConnectRequest = new WelrevelInteractionRequest<InstrumentMultiConnectSettingRequest>();

            _instrumentCommunicationCollection = settingCollection;

            string execPath = AppDomain.CurrentDomain.BaseDirectory;

            // Sensor plugins are looked up from the folder the application runs from.
            Plugins = CreateSensorPlugins(execPath, new DummyLicenseService(false));
        }

        public ISensor ConnectedSensor => this._currentSensor;

        public SessionInfo SessionInfo { get; set; }

        public SensorPluginCollection Plugins { get; }

        private SensorPluginCollection CreateSensorPlugins(string execPath, ILicenseService licenseService)
        {
            return new SensorPluginCollection(execPath, licenseService);
        }

        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; }

        public WelrevelInteractionRequest<SelectInstrumentDialogRequest> SelectInstrumentRequest { get; }

        public WelrevelInteractionRequest<InstrumentMultiConnectSettingRequest> MultiConnectRequest { get; }

        public WelrevelInteractionRequest<InstrumentCommunicationSettingRequest> InstrumentCommunicationSettingRequest { get; }


        public ISensor Connect(IEnumerable<InstrumentCommunicationSetting> communicationSettings)
        {
            // An empty settings list fails at once with a plain Exception, before any plugin
            // lookup.
            if (!communicationSettings.Any())
            {
                throw new Exception();
            }

            // Only the first setting picks the plugin and builds the connection argument, but the
            // whole collection is stored after a successful connect.
            var settings = communicationSettings.FirstOrDefault();
            var plugin = this.Plugins.GetSensorPlugin(settings.InstrumentName);

            if (plugin != null)
            {
                var sensorArg = settings.ConvertToSerialSensorArg();
                this._currentSensor = plugin.Connect(sensorArg);
                // Each connection gets a new repository, which reads the calibration history file
                // again in its constructor.
                this._currentSensor.Status.CalibrationHistories.SetRepository(new CalibrationHistoryRepository());
                // Settings are stored only after plugin.Connect returns, so a failed connect does
                // not change them.
                this.UpdateCommunicationSettings(communicationSettings);
                return this._currentSensor;
            }

            // Reached when no plugin matches the instrument name.
            throw new ConnectFailedSensorException("Failed to Connect Sensor");
        }

        public void DisconnectFromSensor()
        {
            // If Dispose throws, the reset below does not run and the disposed sensor stays
            // current; DisconnectIrregularCase is the variant that always resets.
            if (!(this._currentSensor is NullSensor) && this._currentSensor != null)
            {
                this._currentSensor.Dispose();
                this._currentSensor = NullSensor.Instance;
            }
        }

        public void DisconnectIrregularCase()
        {
            // Errors from Dispose are logged and swallowed, and the finally block resets to
            // NullSensor whatever happens.
            try
            {
                if (this._currentSensor is NullSensor)
                {
                    return;
                }
                this._currentSensor.Dispose();
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message);
            }
            finally
            {
                this._currentSensor = NullSensor.Instance;
            }
        }

        public IEnumerable<InstrumentCommunicationSetting> GetRecentInstrumentCommunicationSettings()
        {
            // Demo settings are filtered out of the list returned.
            return this._instrumentCommunicationCollection.CommunicationSettingList.Where(i => !i.IsDemo);
        }

        public bool IsConnectSensorFeatureAvailable()
        {
            return true;
        }

        public bool IsDemoMode()
        {
            return false;
        }

        public void UpdateCommunicationSettings(IEnumerable<InstrumentCommunicationSetting> setting)
        {
            // Update runs before Save so that the updated list is what gets written.
            this._instrumentCommunicationCollection.Update(setting);
            this._instrumentCommunicationCollection.Save();
        }
    }
}
