using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Implements as item to be used in Selection List DataGrid.
    /// </summary>
    public class SelectionListDataGridItem
    {
        /// <summary>
        /// A plain holder with no change notification, so a grid bound to it does not refresh when
        /// a property is set after binding.
        /// </summary>
        private string itemName;
        /// <summary>
        /// GUID and DBID share the DataGUID type, and nothing here ties one to the other; each is
        /// set on its own.
        /// </summary>
        private DataGUID guid;
        private bool isEditable;
        private bool isDeletable;
        /// <summary>
        /// Stored as given with no range check, so nothing here keeps it non-negative or in step
        /// with the actual references.
        /// </summary>
        private int refCount;
        private DataGUID dbid;
        /// <summary>
        /// A name of the selection list.
        /// </summary>
        public string ItemName
        {
            get
            {
                return this.itemName;
            }

            set
            {
                this.itemName = value;
            }
        }
        /// <summary>
        /// A GUID of the selection list.
        /// </summary>
        public DataGUID GUID
        {
            get
            {
                return this.guid;
            }

            set
            {
                this.guid = value;
            }
        }
        /// <summary>
        /// Is this selection list editable, or readonly.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return isEditable;
            }

            set
            {
                isEditable = value;
            }
        }
        /// <summary>
        /// Is this selection list deletable.
        /// </summary>
        public bool IsDeletable
        {
            get
            {
                return this.isDeletable;
            }

            set
            {
                this.isDeletable = value;
            }
        }
        /// <summary>
        /// Number of reference to this selection list from user defined information.
        /// </summary>
        public int RefCount
        {
            get
            {
                return this.refCount;
            }

            // Setting the count does not change IsDeletable; the two flags are kept apart and any
            // link between them is up to the caller.
            set
            {
                this.refCount = value;
            }
        }
        /// <summary>
        /// A database ID of the selection list.
        /// </summary>
        public DataGUID DBID
        {
            get
            {
                return this.dbid;
            }

            set
            {
                this.dbid = value;
            }
        }
    }
}
