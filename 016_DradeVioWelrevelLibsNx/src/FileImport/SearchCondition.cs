/*
 * Reads the search-condition block of a binary file from a BinaryReader and turns it into a
 * SearchCondition that holds a list of TotalSearchCondition records. getSearchCondition reads a
 * count and then that many records, field by field, and decodes each string through
 * MesFileData.getStringData with the caller's encoding value. The file version decides whether
 * anything is read at all and whether each record carries a treeCount. The reader is shared with
 * the caller, so it must be positioned at the start of this block. Afterwards it is left just past
 * the block, or wherever a failed read stopped.
 */
namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using Infrastructure = DradeVio.Welrevel.Libs.Infrastructure;

    public class SearchCondition
    {
        /// <summary>
        /// Stays null when the file version is below 2100000, so callers can tell that case apart
        /// from the empty list read from a newer file.
        /// </summary>
        private List<TotalSearchCondition> totalSearchConditionList0;

        /// <summary>
        /// Total Search Condition List
        /// </summary>
        public List<TotalSearchCondition> totalSearchConditionList
        {
            get
            {
                return this.totalSearchConditionList0;
            }

            set
            {
                this.totalSearchConditionList0 = value;
            }
        }

        /// <summary>
        /// Getting Search Condition
        /// </summary>
        /// <param name="mesFileDataStream">Getting MESfile Data in binary format</param>
        /// <param name="fileVersionNum">FileVersionNo</param>
        /// <param name="encode">Encode</param>
        /// <returns>SearchCondition</returns>
        public SearchCondition getSearchCondition(BinaryReader mesFileDataStream, int fileVersionNum, int encode)
        {
            // Starts as null so that any exception ends in a null return.
            SearchCondition searchCondition = null;
            string strError = string.Empty;
            string strSender = MethodBase.GetCurrentMethod().Name;
            // The treeCount given to records from versions that do not store one.
            int commonValue = 1;

            try
            {
                // A new object is built and returned, and the instance this method is called on is
                // left unchanged.
                searchCondition = new SearchCondition();

                // Older versions read no bytes here and return an object whose list is null.
                if (fileVersionNum >= 2100000)
                {
                    // A count of 0 or a negative value skips the loop and gives an empty list.
                    int totalSearchCondition = mesFileDataStream.ReadInt32();
                    searchCondition.totalSearchConditionList = new List<TotalSearchCondition>();
                    for (int i = 0; i < totalSearchCondition; i++)
                    {
                        TotalSearchCondition totalSearchCondition1 = new TotalSearchCondition();
                        // The reads must follow the file's layout exactly. The fixed-width part is
                        // 64 bytes: two Int32, four doubles, two Int32, four bytes and three
                        // Int32. To that come the seven strings, plus 4 more bytes when treeCount
                        // is stored.
                        totalSearchCondition1.bankGroupOfActiveDocument = mesFileDataStream.ReadInt32();
                        totalSearchCondition1.logicalConditionAndOrOr = mesFileDataStream.ReadInt32();
                        totalSearchCondition1.cond1BetweenCaseFromValue = mesFileDataStream.ReadDouble();
                        totalSearchCondition1.cond2BetweenCaseFromValue = mesFileDataStream.ReadDouble();
                        totalSearchCondition1.cond1BetweenCaseToValue = mesFileDataStream.ReadDouble();
                        totalSearchCondition1.cond2BetweenCaseToValue = mesFileDataStream.ReadDouble();
                        totalSearchCondition1.cond1StringValueForAllCond = MesFileData.getStringData(mesFileDataStream, encode);
                        totalSearchCondition1.cond2StringValueForAllCond = MesFileData.getStringData(mesFileDataStream, encode);
                        totalSearchCondition1.searchKeyName = MesFileData.getStringData(mesFileDataStream, encode);
                        totalSearchCondition1.searchScope = MesFileData.getStringData(mesFileDataStream, encode);
                        totalSearchCondition1.groupTraits = MesFileData.getStringData(mesFileDataStream, encode);
                        totalSearchCondition1.searchCond1DataItemSelectedInGrid = MesFileData.getStringData(mesFileDataStream, encode);
                        totalSearchCondition1.searchCond2DataItemSelectedInGrid = MesFileData.getStringData(mesFileDataStream, encode);
                        totalSearchCondition1.FirstCondNumberParam = mesFileDataStream.ReadInt32();
                        totalSearchCondition1.SecondCondNumberParam = mesFileDataStream.ReadInt32();
                        totalSearchCondition1.listItemSelectionInCond1ConfirmIsAStringParam = mesFileDataStream.ReadByte();
                        totalSearchCondition1.listItemSelectionInCond2ConfirmIsAStringParam = mesFileDataStream.ReadByte();
                        totalSearchCondition1.ListItemSelectionInCond1ConfirmIsANumberParam = mesFileDataStream.ReadByte();
                        totalSearchCondition1.listItemSelectionInCond2ConfirmIsANumberParam = mesFileDataStream.ReadByte();
                        totalSearchCondition1.noOfSearchResultCount = mesFileDataStream.ReadInt32();
                        totalSearchCondition1.searchCond1ListItemCode = mesFileDataStream.ReadInt32();
                        totalSearchCondition1.searchCond2ListItemCode = mesFileDataStream.ReadInt32();
                        // The test is strictly greater: version 2100004 gets treeCount 1 without a
                        // read, while 2100005 reads it from the stream.
                        if (fileVersionNum > 2100004)
                        {
                            totalSearchCondition1.treeCount = mesFileDataStream.ReadInt32();
                        }
                        else
                        {
                            totalSearchCondition1.treeCount = commonValue;
                        }

                        // Only complete records are added, so if a read throws partway through a
                        // record, that record is dropped along with the whole result.
                        searchCondition.totalSearchConditionList.Add(totalSearchCondition1);
                    }
                }
            }
            catch (Exception e)
            {
                // On failure the message joins resource texts with the exception's message and
                // stack trace and is logged at high priority, and the method returns null instead
                // of the partly filled object.
                strError = Properties.Resources.MSG_004406;
                strError = strError + Properties.Resources.MSG_004407 + e.Message + Properties.Resources.MSG_004408 + e.StackTrace + Properties.Resources.MSG_004021;
                Infrastructure.TheLogger.Error(Properties.Resources.MSG_004403 + strSender + strError, Infrastructure.Category.Exception.ToString(), Infrastructure.Priority.High.ToString(), 159);
                searchCondition = null;
            }
            
            return searchCondition;
        }        
    }
}
