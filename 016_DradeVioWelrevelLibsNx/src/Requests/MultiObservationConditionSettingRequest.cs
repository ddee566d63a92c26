/*
 * Passes a read-only list of multi observation condition items and the user illuminant collection
 * into an observation condition setting step. The constructor sets IsUpdated to false, and the
 * receiver can set it to true for the caller to read.
 */
using DradeVio.Welrevel.Libs.Core;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    /// Provides the multi observation condition settings request instance
    /// </summary>
    public class MultiObservationConditionSettingRequest : IWelrevelRequest
    {
        #region Constructor

        public MultiObservationConditionSettingRequest(IReadOnlyList<MultiObservationConditionItem> observationConditions, UserIlluminantCollection userIlluminantCollection)
        {
            ObservationConditions = observationConditions;
            this.UserIlluminantCollection = userIlluminantCollection;
            IsUpdated = false;
        }

        #endregion

        #region Properties
        /// <summary>
        /// The setter lets a receiver replace the whole list, even though IReadOnlyList gives no
        /// way to change the list's items.
        /// </summary>
        public IReadOnlyList<MultiObservationConditionItem> ObservationConditions { get; set; }

        /// <summary>
        /// Get-only, so the constructor is the only place this reference is set.
        /// </summary>
        public UserIlluminantCollection UserIlluminantCollection { get; }

        public bool IsUpdated { get; set; }
        #endregion
    }
}
