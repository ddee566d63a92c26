using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Nx.Request;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Libs.Nx.InstrumentCommunication
{
    /// <summary>
    /// This interface provides features use instruments.
    /// </summary>
    public interface IInstrumentCommunicationUser
    {
        /// <summary>
        /// Connect instrument.
        /// </summary>
        ISensor Connect(IEnumerable<InstrumentCommunicationSetting> communicationSettings);

        /// <summary>
        /// Disconnect from sensor.
        /// </summary>
        void DisconnectFromSensor();

        /// <summary>
        /// Disconnect from it when the program is ending.
        /// </summary>
        void DisconnectIrregularCase();

        /// <summary>
        /// Demo mode or not.
        /// </summary>
        bool IsDemoMode();

        /// <summary>
        /// Use instrument or not.
        /// </summary>
        bool IsConnectSensorFeatureAvailable();

        /// <summary>
        /// Getting a recent instrument communication settings.
        /// When failure, return null.
        /// </summary>
        /// <returns>Instrument communication setting.</returns>
        IEnumerable<InstrumentCommunicationSetting> GetRecentInstrumentCommunicationSettings();

        /// <summary>
        /// Update communcation settings.
        /// </summary>
        /// <param name="setting">Instrument communication setting.</param>
        void UpdateCommunicationSettings(IEnumerable<InstrumentCommunicationSetting> setting);

        /// <summary>
        /// Session data.
        /// </summary>
        SessionInfo SessionInfo { get; }

        /// <summary>
        /// Plugins.
        /// </summary>
        SensorPluginCollection Plugins { get; }

        /// <summary>
        /// When the sensor is busy or cannot open the dialog, use this to tell the user why.
        /// </summary>
        WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; }

        /// <summary>
        /// Request to select sensor.
        /// </summary>
        WelrevelInteractionRequest<SelectInstrumentDialogRequest> SelectInstrumentRequest { get; }

        /// <summary>
        /// Multi connect.
        /// </summary>
        WelrevelInteractionRequest<InstrumentMultiConnectSettingRequest> MultiConnectRequest { get; }

        /// <summary>
        /// Alert if communication status is unsuccessful.
        /// </summary>
        WelrevelInteractionRequest<InstrumentCommunicationSettingRequest> InstrumentCommunicationSettingRequest { get; }
    }
}
