/*
 * Bundles a target, its samples and the tolerance, illuminant, session and list item state that an
 * automatic tolerance setter needs into one object passed as an IWelrevelRequest. The constructor
 * routes each argument through the matching property setter. Each property reads and writes its
 * own private backing field with no checks, so any value, null included, is stored as given. Every
 * property stays writable after construction, so a receiver can replace values on the same
 * instance and whoever holds that instance sees the change.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Nx.Tolerance;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    /// Provides target, samples info to Tolerance Auto Setter Dialog
    /// </summary>
    public class AutoToleranceSettingBySampleDispersionRequest : IWelrevelRequest
    {
        #region DefineMember
        /// <summary>
        /// Backing fields for the properties below; in the shown code they are reached only through
        /// those properties.
        /// </summary>
        private int _warningLevel;
        private Target _target;
        private List<Sample> _samples;
        private bool _isToleranceSettingBySampleDistribution;
        private UserIlluminantCollection _userIlluminantCollection;
        private EditingToleranceSet _editingToleranceSet;
        private SessionInfo _sessionInfo;
        private ListItemHistory _listItemHistory;
        #endregion

        #region Constructor
        /// <summary>
        /// References are stored without copying, so Samples holds the same List instance the
        /// caller passed, and later additions or removals through either reference are seen by
        /// both.
        /// </summary>
        public AutoToleranceSettingBySampleDispersionRequest(Target target, 
                                                             List<Sample> samples, 
                                                             int warningLevel,
                                                             bool isToleranceSettingBySampleDistribution,
                                                             UserIlluminantCollection userIlluminantCollection,
                                                             EditingToleranceSet editingToleranceSet,
                                                             SessionInfo sessionInfo,
                                                             ListItemHistory listItemHistory)
        {
            this.Target = target;
            this.WarningLevel = warningLevel;
            this.Samples = samples;
            this.IsToleranceSettingBySampleDistribution = isToleranceSettingBySampleDistribution;
            this.UserIlluminantCollection = userIlluminantCollection;
            this.EditingToleranceSet = editingToleranceSet;
            this.SessionInfo = sessionInfo;
            this.ListItemHistory = listItemHistory;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Kept as a plain integer with no range check, so any value, including zero or a negative
        /// number, is stored unchanged.
        /// </summary>
        public int WarningLevel
        {
            get { return _warningLevel; }
            set { _warningLevel = value; }
        }

        public Target Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public List<Sample> Samples
        {
            get { return _samples; }
            set { _samples = value; }
        }

        /// <summary>
        /// Only stored here; this class does not act on the flag, so its meaning is decided by
        /// whoever reads the request.
        /// </summary>
        public bool IsToleranceSettingBySampleDistribution
        {
            get { return _isToleranceSettingBySampleDistribution; }
            set { _isToleranceSettingBySampleDistribution = value; }
        }

        public UserIlluminantCollection UserIlluminantCollection
        {
            get { return _userIlluminantCollection; }
            set { _userIlluminantCollection = value; }
        }

        /// <summary>
        /// Also shared by reference, so edits a receiver makes to this tolerance set affect the
        /// caller's object directly.
        /// </summary>
        public EditingToleranceSet EditingToleranceSet
        {
            get { return _editingToleranceSet; }
            set { _editingToleranceSet = value; }
        }

        public SessionInfo SessionInfo
        {
            get { return _sessionInfo; }
            set { _sessionInfo = value; }
        }

        /// <summary>
        /// Like the other properties, this has no null check, so a null passed to the constructor
        /// comes back as null.
        /// </summary>
        public ListItemHistory ListItemHistory
        {
            get { return _listItemHistory; }
            set { _listItemHistory = value; }
        }

        #endregion
    }
}
