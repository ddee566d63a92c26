/*
 * Bundles the data needed by the user-defined information list dialog, along with an IsCanceled
 * flag that reports the outcome. The constructor sets up a "nothing done yet" state. SearchNodes
 * is an empty list, IsCanceled is true, and the other collections and the dictionary are null
 * until the caller fills them. Every member has a public setter, so the caller fills the inputs
 * and whoever handles the request can clear IsCanceled or change the results.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    /// ユーザ定義情報一覧ダイアログ
    /// </summary>
    public class UserDefinedInformationListDialogRequest : IWelrevelRequest
    {
        #region Properties
        private UserDefinedInformationList userDefinedInformationList;
        public UserDefinedInformationList UserDefinedInformationList
        {
            get
            {
                return userDefinedInformationList;
            }
            set
            {
                userDefinedInformationList = value;
            }
        }

        private DataCollection dataCollection;
        public DataCollection DataCollection
        {
            get
            {
                return dataCollection;
            }
            set
            {
                dataCollection = value;
            }
        }

        private ListItemCollection listItemCollection;
        public ListItemCollection ListItemCollection
        {
            get
            {
                return listItemCollection;
            }
            set
            {
                listItemCollection = value;
            }
        }

        /// <summary>
        /// The only collection created in the constructor, so callers can add nodes without
        /// checking for null first.
        /// </summary>
        private List<SearchResultFolderNode> searchNodes;
        public List<SearchResultFolderNode> SearchNodes
        {
            get
            {
                return searchNodes;
            }
            set
            {
                searchNodes = value;
            }
        }

        /// <summary>
        /// Set to null explicitly in the constructor; code that reads it must handle null.
        /// </summary>
        private List<NodeGroupingCondition> groupingConditions;
        public List<NodeGroupingCondition> GroupingConditions
        {
            get
            {
                return groupingConditions;
            }
            set
            {
                groupingConditions = value;
            }
        }

        private ObservableCollection<CanvasModel> canvases;
        public ObservableCollection<CanvasModel> Canvases
        {
            get
            {
                return canvases;
            }
            set
            {
                canvases = value;
            }
        }
        /// <summary>
        /// Keyed by DataGUID, so each DataGUID maps to at most one default
        /// UserDefinedInformationRecord.
        /// </summary>
        private Dictionary<DataGUID, UserDefinedInformationRecord> defaultUserDefinedInformationSetting;
        public Dictionary<DataGUID, UserDefinedInformationRecord> DefaultUserDefinedInformationSetting
        {
            get
            {
                return defaultUserDefinedInformationSetting;
            }
            set
            {
                defaultUserDefinedInformationSetting = value;
            }
        }

        /// <summary>
        /// Starts true, so a request the handler never updates reads as canceled.
        /// </summary>
        private bool isCanceled;
        public bool IsCanceled
        {
            get
            {
                return isCanceled;
            }
            set
            {
                isCanceled = value;
            }
        }
        #endregion

        /// <summary>
        /// DataCollection, ListItemCollection, Canvases and DefaultUserDefinedInformationSetting
        /// are not assigned here, so they keep their default null.
        /// </summary>
        public UserDefinedInformationListDialogRequest()
        {
            this.SearchNodes = new List<SearchResultFolderNode>();
            this.IsCanceled = true;
            this.UserDefinedInformationList = null;
            this.GroupingConditions = null;
        }
    }
}
