/*
 * Holds the values of one search-condition record as read by SearchCondition.getSearchCondition,
 * which creates one instance per record and sets its properties in the order the bytes appear in
 * the stream. Every property is a plain get and set pair over a private field with no checks, so
 * values are kept exactly as read, including any code or count. Names with cond1 and cond2 hold
 * the same kind of value for the first and second condition of a record.
 */
namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// Fields default to 0 or null until they are set, so a record built outside the reader keeps
    /// treeCount at 0 rather than the 1 the reader supplies for older files.
    /// </summary>
    public class TotalSearchCondition
    {
        /// <summary>
        /// The first value of each record in the stream, a 4-byte integer, read just before
        /// logicalConditionAndOrOr. Both are Int32, so swapping the two reads would mix them up
        /// without any error.
        /// </summary>
        private int bankGroupOfActiveDocument0;

        /// <summary>
        /// Kept as a raw integer; nothing here limits it to certain values or maps it to an
        /// enumeration.
        /// </summary>
        private int logicalConditionAndOrOr0;

        /// <summary>
        /// The four doubles are read in declaration order, grouped by from and then to rather than
        /// by condition. Nothing checks a from value against its to value.
        /// </summary>
        private double cond1BetweenCaseFromValue0;

        private double cond2BetweenCaseFromValue0;

        private double cond1BetweenCaseToValue0;

        private double cond2BetweenCaseToValue0;

        /// <summary>
        /// Seven strings, from here through searchCond2DataItemSelectedInGrid, are each decoded by
        /// MesFileData.getStringData with the file's encode value, so what each holds for an empty
        /// entry depends on that helper.
        /// </summary>
        private string cond1StringValueForAllCond0;

        private string cond2StringValueForAllCond0;

        private string searchKeyName0;

        private string searchScope0;

        private string groupTraits0;

        private string searchCond1DataItemSelectedInGrid0;

        private string searchCond2DataItemSelectedInGrid0;

        /// <summary>
        /// Two 4-byte integers read right after the strings. Their property names start with a
        /// capital letter, unlike most properties here, so code that looks them up by name must
        /// match that case.
        /// </summary>
        private int firstCondNumberParam0;

        private int secondCondNumberParam0;

        /// <summary>
        /// Four single bytes, stored as byte rather than bool, so any value from 0 to 255 read from
        /// the stream is kept as it is. Of these four, only the property for the cond1 number flag
        /// has a capitalised name.
        /// </summary>
        private byte listItemSelectionInCond1ConfirmIsAStringParam0;

        private byte listItemSelectionInCond2ConfirmIsAStringParam0;

        private byte listItemSelectionInCond1ConfirmIsANumberParam0;

        private byte listItemSelectionInCond2ConfirmIsANumberParam0;

        /// <summary>
        /// Read from the stream as part of the record, not computed from any search here.
        /// </summary>
        private int noOfSearchResultCount0;

        /// <summary>
        /// Together with noOfSearchResultCount, these two 4-byte codes are the last values every
        /// supported version carries for a record.
        /// </summary>
        private int searchCond1ListItemCode0;

        private int searchCond2ListItemCode0;

        /// <summary>
        /// Read only when the file version is above 2100004; otherwise the reader sets it to 1.
        /// </summary>
        private int treeCount0;

        public int bankGroupOfActiveDocument
        {
            get
            {
                return this.bankGroupOfActiveDocument0;
            }

            set
            {
                this.bankGroupOfActiveDocument0 = value;
            }
        }

        public int logicalConditionAndOrOr
        {
            get
            {
                return this.logicalConditionAndOrOr0;
            }

            set
            {
                this.logicalConditionAndOrOr0 = value;
            }
        }

        public double cond1BetweenCaseFromValue
        {
            get
            {
                return this.cond1BetweenCaseFromValue0;
            }

            set
            {
                this.cond1BetweenCaseFromValue0 = value;
            }
        }

        public double cond2BetweenCaseFromValue
        {
            get
            {
                return this.cond2BetweenCaseFromValue0;
            }

            set
            {
                this.cond2BetweenCaseFromValue0 = value;
            }
        }

        public double cond1BetweenCaseToValue
        {
            get
            {
                return this.cond1BetweenCaseToValue0;
            }

            set
            {
                this.cond1BetweenCaseToValue0 = value;
            }
        }

        public double cond2BetweenCaseToValue
        {
            get
            {
                return this.cond2BetweenCaseToValue0;
            }

            set
            {
                this.cond2BetweenCaseToValue0 = value;
            }
        }

        public string cond1StringValueForAllCond
        {
            get
            {
                return this.cond1StringValueForAllCond0;
            }

            set
            {
                this.cond1StringValueForAllCond0 = value;
            }
        }

        public string cond2StringValueForAllCond
        {
            get
            {
                return this.cond2StringValueForAllCond0;
            }

            set
            {
                this.cond2StringValueForAllCond0 = value;
            }
        }

        public string searchKeyName
        {
            get
            {
                return this.searchKeyName0;
            }

            set
            {
                this.searchKeyName0 = value;
            }
        }

        public string searchScope
        {
            get
            {
                return this.searchScope0;
            }

            set
            {
                this.searchScope0 = value;
            }
        }

        public string groupTraits
        {
            get
            {
                return this.groupTraits0;
            }

            set
            {
                this.groupTraits0 = value;
            }
        }

        public string searchCond1DataItemSelectedInGrid
        {
            get
            {
                return this.searchCond1DataItemSelectedInGrid0;
            }

            set
            {
                this.searchCond1DataItemSelectedInGrid0 = value;
            }
        }

        public string searchCond2DataItemSelectedInGrid
        {
            get
            {
                return this.searchCond2DataItemSelectedInGrid0;
            }

            set
            {
                this.searchCond2DataItemSelectedInGrid0 = value;
            }
        }

        public int FirstCondNumberParam
        {
            get
            {
                return this.firstCondNumberParam0;
            }

            set
            {
                this.firstCondNumberParam0 = value;
            }
        }

        public int SecondCondNumberParam
        {
            get
            {
                return this.secondCondNumberParam0;
            }

            set
            {
                this.secondCondNumberParam0 = value;
            }
        }

        public byte listItemSelectionInCond1ConfirmIsAStringParam
        {
            get
            {
                return this.listItemSelectionInCond1ConfirmIsAStringParam0;
            }

            set
            {
                this.listItemSelectionInCond1ConfirmIsAStringParam0 = value;
            }
        }

        public byte listItemSelectionInCond2ConfirmIsAStringParam
        {
            get
            {
                return this.listItemSelectionInCond2ConfirmIsAStringParam0;
            }

            set
            {
                this.listItemSelectionInCond2ConfirmIsAStringParam0 = value;
            }
        }

        public byte ListItemSelectionInCond1ConfirmIsANumberParam
        {
            get
            {
                return this.listItemSelectionInCond1ConfirmIsANumberParam0;
            }

            set
            {
                this.listItemSelectionInCond1ConfirmIsANumberParam0 = value;
            }
        }

        public byte listItemSelectionInCond2ConfirmIsANumberParam
        {
            get
            {
                return this.listItemSelectionInCond2ConfirmIsANumberParam0;
            }

            set
            {
                this.listItemSelectionInCond2ConfirmIsANumberParam0 = value;
            }
        }

        public int noOfSearchResultCount
        {
            get
            {
                return this.noOfSearchResultCount0;
            }

            set
            {
                this.noOfSearchResultCount0 = value;
            }
        }

        public int searchCond1ListItemCode
        {
            get
            {
                return this.searchCond1ListItemCode0;
            }

            set
            {
                this.searchCond1ListItemCode0 = value;
            }
        }

        public int searchCond2ListItemCode
        {
            get
            {
                return this.searchCond2ListItemCode0;
            }

            set
            {
                this.searchCond2ListItemCode0 = value;
            }
        }

        public int treeCount
        {
            get
            {
                return this.treeCount0;
            }

            set
            {
                this.treeCount0 = value;
            }
        }
    }
}
