/*
 * Carries an instrument communication model and a sequence of communication settings into a
 * multi-connect setting step, with a Success flag for the outcome; all three properties stay
 * writable.
 */
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Nx.InstrumentCommunication;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    public class InstrumentMultiConnectSettingRequest : IWelrevelRequest
    {
        #region Constructor
        public InstrumentMultiConnectSettingRequest(InstrumentCommunicationModel model, IEnumerable<InstrumentCommunicationSetting> settings)
        {
            this.Model = model;
            this.SettingList = settings;
        }
        #endregion

        #region Properties
        public InstrumentCommunicationModel Model { get; set; }

        public IEnumerable<InstrumentCommunicationSetting> SettingList { get; set; }

        /// <summary>
        /// Not set by the constructor, so it starts false until assigned.
        /// </summary>
        public bool Success { get; set; }
        #endregion
    }
}
