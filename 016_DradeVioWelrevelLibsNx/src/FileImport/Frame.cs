/*
 * Reads one window-layout record from a binary stream into a new Frame. The record holds a version
 * string that decides whether reading goes on and how far, then list-window geometry, a list of
 * canvas tabs, four lists of grid sizes and, for newer versions, two search-grid size lists.
 * GetFrame is called on a Frame instance but leaves that instance untouched and returns a fresh
 * one. Every value is read in file order, so the stream must sit at the start of the record, and a
 * read out of order would shift every later field. On a rejected version or any exception the
 * result is null and the error is logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// Each ...Size field holds the count read from the file, and the matching list holds the items
    /// read for it, so the two agree after a successful GetFrame; setting one through its property
    /// does not update the other.
    /// </summary>
    public class Frame
    {
        /// <summary>
        /// Raw version text as read, including any MS- or D65- marker; versionNum holds the numeric
        /// value that GetFrame branches on.
        /// </summary>
        string version;
        int versionNum;
        ushort listWindow;
        ushort listWindowStyles;
        uint listWindowLeftPosition;
        uint listWindowTopPosition;
        uint listWindowWidth;
        uint listWindowHeight;
        uint dataViewSplitXPosition;
        uint dataViewSplitYPosition;
        int countCanvasWindowTabListSize;
        List<Tab> countCanvasWindowTabList;
        int currentTabValue;
        ushort listViewWidthDataListSize;
        List<ushort> listViewWidthDataList;
        ushort listViewHeightDataListSize;
        List<ushort> listViewHeightDataList;
        ushort measuredDataViewWidthDataListSize;
        List<ushort> measuredDataViewWidthDataList;
        ushort measuredDataViewHeightDataListSize;
        List<ushort> measuredDataViewHeightDataList;
        ushort searchGridViewWidthDataListSize;
        /// <summary>
        /// The two search-grid lists stay null when FileVersionNum is below 2100000, because
        /// GetFrame then never assigns them.
        /// </summary>
        List<ushort> searchGridViewWidthDataList;
        ushort searchGridViewHeightDataListSize;
        List<ushort> searchGridViewHeightDataList;
        public string FileVersion { get => version; set => version = value; }
        public int FileVersionNum { get => versionNum; set => versionNum = value; }
        public ushort ListWindow { get => listWindow; set => listWindow = value; }
        public ushort ListWindowStyles { get => listWindowStyles; set => listWindowStyles = value; }
        public uint ListWindowLeftPosition { get => listWindowLeftPosition; set => listWindowLeftPosition = value; }
        public uint ListWindowTopPosition { get => listWindowTopPosition; set => listWindowTopPosition = value; }
        public uint ListWindowWidth { get => listWindowWidth; set => listWindowWidth = value; }
        public uint ListWindowHeight { get => listWindowHeight; set => listWindowHeight = value; }
        public uint SplitPositionOfListWindowX { get => dataViewSplitXPosition; set => dataViewSplitXPosition = value; }
        public uint SplitPositionOfListWindowY { get => dataViewSplitYPosition; set => dataViewSplitYPosition = value; }
        public int CountCanvasWindowTabListSize { get => countCanvasWindowTabListSize; set => countCanvasWindowTabListSize = value; }
        public List<Tab> CountCanvasWindowTabList { get => countCanvasWindowTabList; set => countCanvasWindowTabList = value; }
        public int CurrentTabValue { get => currentTabValue; set => currentTabValue = value; }
        public ushort GridListWidthDataListSize { get => listViewWidthDataListSize; set => listViewWidthDataListSize = value; }
        public List<ushort> GridListWidthDataList { get => listViewWidthDataList; set => listViewWidthDataList = value; }
        public ushort GridListHeightDataListSize { get => listViewHeightDataListSize; set => listViewHeightDataListSize = value; }
        public List<ushort> GridListHeightDataList { get => listViewHeightDataList; set => listViewHeightDataList = value; }
        public ushort GridCategoryWidthDataListSize { get => measuredDataViewWidthDataListSize; set => measuredDataViewWidthDataListSize = value; }
        public List<ushort> GridCategoryWidthDataList { get => measuredDataViewWidthDataList; set => measuredDataViewWidthDataList = value; }
        public ushort GridCategoryHeightDataListSize { get => measuredDataViewHeightDataListSize; set => measuredDataViewHeightDataListSize = value; }
        public List<ushort> GridCategoryHeightDataList { get => measuredDataViewHeightDataList; set => measuredDataViewHeightDataList = value; }
        public ushort SearchGridWidthDataListSize { get => searchGridViewWidthDataListSize; set => searchGridViewWidthDataListSize = value; }
        public List<ushort> SearchGridWidthDataList { get => searchGridViewWidthDataList; set => searchGridViewWidthDataList = value; }
        public ushort SearchGridHeightDataListSize { get => searchGridViewHeightDataListSize; set => searchGridViewHeightDataListSize = value; }
        public List<ushort> SearchGridHeightDataList { get => searchGridViewHeightDataList; set => searchGridViewHeightDataList = value; }
        /// <summary>
        /// Returns null instead of throwing, so callers must check the result. The stream is left
        /// wherever reading stopped, so after a null result its position is not at a record
        /// boundary.
        /// </summary>
        public Frame GetFrame(BinaryReader mesFileDataStream, int encode)
        {
            Frame retValue = null;
            string errorString = String.Empty;
            // The method name is put before every log message, after the class name.
            string method = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                retValue = new Frame();

                retValue.FileVersion = MesFileData.getStringData(mesFileDataStream, encode);
                // Replace drops every occurrence of MS- and D65-, not only a leading one; for
                // example MS-2100000 becomes 2100000.
                string tempVersionString = retValue.FileVersion.Replace("MS-", "").Replace("D65-", "");
                int tempValue = 0;
                // A Versioninfo header is given 9000000, which passes both version checks below,
                // so the search-grid lists are read too. The string that follows it is read only
                // to move past it and is then discarded.
                if (tempVersionString.StartsWith("Versioninfo"))
                {
                    retValue.FileVersionNum = 9000000;
                    MesFileData.getStringData(mesFileDataStream, encode);
                }
                else if (int.TryParse(tempVersionString, out tempValue))
                {
                    // Example: D65-1999999 parses to 1999999, below the 2000000 minimum, so the
                    // record is rejected after only the version string has been consumed.
                    if (tempValue < 2000000)
                    {
                        errorString = "File is old format, File version = " + tempValue.ToString();
                        TheLogger.Error(TheLogger.ClassName(this) + method + errorString, TheLogger.ERR, TheLogger.ERR_DOMAIN_IMPORT, 218);
                        retValue = null;
                        return retValue;
                    }
                    retValue.FileVersionNum = tempValue;
                }
                else
                {
                    // Any text that is neither Versioninfo nor an integer after stripping ends up
                    // here, for example an empty string or a version with a dot.
                    errorString = "File version is unknown, File version = " + retValue.FileVersion;
                    TheLogger.Error(TheLogger.ClassName(this) + method + errorString, TheLogger.ERR, TheLogger.ERR_DOMAIN_IMPORT, 231);
                    retValue = null;
                    return retValue;
                }
                // BinaryReader reads these little-endian: two UInt16 values of two bytes each and
                // six UInt32 values of four bytes each, so this fixed part takes 4 + 24 = 28
                // bytes.
                retValue.ListWindow = mesFileDataStream.ReadUInt16();
                retValue.ListWindowStyles = mesFileDataStream.ReadUInt16();
                retValue.ListWindowLeftPosition = mesFileDataStream.ReadUInt32();
                retValue.ListWindowTopPosition = mesFileDataStream.ReadUInt32();
                retValue.ListWindowWidth = mesFileDataStream.ReadUInt32();
                retValue.ListWindowHeight = mesFileDataStream.ReadUInt32();
                retValue.SplitPositionOfListWindowX = mesFileDataStream.ReadUInt32();
                retValue.SplitPositionOfListWindowY = mesFileDataStream.ReadUInt32();
                // The count is a signed 32-bit value. Zero or a negative count leaves the tab list
                // empty because the loop never runs, while a count larger than the data keeps
                // reading until the stream ends and then fails into the catch.
                retValue.CountCanvasWindowTabListSize = mesFileDataStream.ReadInt32();
                retValue.CountCanvasWindowTabList = new List<Tab>();
                for (int i = 0; i < retValue.CountCanvasWindowTabListSize; i++)
                {
                    Tab tab = new Tab();
                    // Each tab is two Int32 values followed by a string, read with the same encode
                    // value as the version string.
                    tab.TabCountValue = mesFileDataStream.ReadInt32();
                    tab.TabViewType = mesFileDataStream.ReadInt32();
                    tab.TabViewString = MesFileData.getStringData(mesFileDataStream, encode);
                    retValue.CountCanvasWindowTabList.Add(tab);
                }
                // This is read after all tabs, so its byte position depends on the tab count and
                // on each tab string's length.
                retValue.CurrentTabValue = mesFileDataStream.ReadInt32();

                // Each of these lists is a UInt16 count followed by that many UInt16 values, so a
                // count of 3 consumes 2 + 3*2 = 8 bytes; a count cannot exceed 65535.
                retValue.GridListWidthDataListSize = mesFileDataStream.ReadUInt16();
                retValue.GridListWidthDataList = new List<ushort>();
                for (int i = 0; i < retValue.GridListWidthDataListSize; i++)
                {
                    retValue.GridListWidthDataList.Add(mesFileDataStream.ReadUInt16());
                }
                retValue.GridListHeightDataListSize = mesFileDataStream.ReadUInt16();
                retValue.GridListHeightDataList = new List<ushort>();
                for (int i = 0; i < retValue.GridListHeightDataListSize; i++)
                {
                    retValue.GridListHeightDataList.Add(mesFileDataStream.ReadUInt16());
                }
                retValue.GridCategoryWidthDataListSize = mesFileDataStream.ReadUInt16();
                retValue.GridCategoryWidthDataList = new List<ushort>();
                for (int i = 0; i < retValue.GridCategoryWidthDataListSize; i++)
                {
                    retValue.GridCategoryWidthDataList.Add(mesFileDataStream.ReadUInt16());
                }
                retValue.GridCategoryHeightDataListSize = mesFileDataStream.ReadUInt16();
                retValue.GridCategoryHeightDataList = new List<ushort>();
                for (int i = 0; i < retValue.GridCategoryHeightDataListSize; i++)
                {
                    retValue.GridCategoryHeightDataList.Add(mesFileDataStream.ReadUInt16());
                }
                // Versions 2100000 and later add two more lists. For older files the stream is
                // left right after the category height list.
                if (retValue.FileVersionNum >= 2100000)
                {
                    retValue.SearchGridWidthDataListSize = mesFileDataStream.ReadUInt16();
                    retValue.SearchGridWidthDataList = new List<ushort>();
                    for (int i = 0; i < retValue.SearchGridWidthDataListSize; i++)
                    {
                        retValue.SearchGridWidthDataList.Add(mesFileDataStream.ReadUInt16());
                    }
                    retValue.SearchGridHeightDataListSize = mesFileDataStream.ReadUInt16();
                    retValue.SearchGridHeightDataList = new List<ushort>();
                    for (int i = 0; i < retValue.SearchGridHeightDataListSize; i++)
                    {
                        retValue.SearchGridHeightDataList.Add(mesFileDataStream.ReadUInt16());
                    }
                }
            }
            catch (Exception e)
            {
                // The message, stack trace and line breaks are logged. An EndOfStreamException
                // from a truncated record also ends up here.
                errorString = "Fail!!" + Environment.NewLine + "Exception details :" + e.Message + "" + System.Environment.NewLine + e.StackTrace + Environment.NewLine;
                TheLogger.Error(TheLogger.ClassName(this) + method + errorString, TheLogger.ERR, TheLogger.ERR_DOMAIN_IMPORT, 351);
                retValue = null;
            }
            return retValue;
        }
    }
}
