/*
 * Holds an instrument communication model and a sequence of communication settings for a serial
 * number setting step. Both are set once in the constructor and are read-only afterwards, though
 * the objects they refer to are not copied.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.InstrumentCommunication;
using DradeVio.Welrevel.Libs.Sensor;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    public class InstrumentSerialNumberSettingRequest : IWelrevelRequest
    {
        #region Cosntructor

        /// <summary>
        /// The sequence is stored as given, so a lazily evaluated sequence runs again each time
        /// Settings is enumerated.
        /// </summary>
        public InstrumentSerialNumberSettingRequest(InstrumentCommunicationModel model, IEnumerable<InstrumentCommunicationSetting> settings) 
        {
            this.Model = model;
            this.Settings = settings;
        }

        #endregion

        #region Properties

        public InstrumentCommunicationModel Model { get; }

        public IEnumerable<InstrumentCommunicationSetting> Settings { get; }

        #endregion
    }
}
