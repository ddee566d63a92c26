/*
 * Reads the object section of an imported file into canvases of typed graphs, and supplies static
 * helpers that turn stored codes and strings into library values. getObjectSection creates one
 * Canvas per tab listed in FFrame, then reads objectSectionLen graph records in order from a
 * single BinaryReader. Each record's serialization header picks, by interfaceId, the reader that
 * consumes the payload after it, and the header's tab value picks the canvas that receives the
 * graph. A header that fails validation trims the canvas list and returns the graphs read so far,
 * while an unreadable header or payload, or any exception, yields null. ConvertFilename rewrites
 * image paths in the three base data lists from a conversion list, and the remaining static
 * methods are independent of instance state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Reflection;
using System.Globalization;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public partial class MesFileData
    {
        //--------------------------------------------------
        // [getObjectSection] Get objectSection
        //--------------------------------------------------
        private ObjectSection getObjectSection
        (
            MemoryStream mesFileDataStream
            ,long objectSectionLen
        )
        {
            // Stays null unless the reader is created; the catch block resets it to null as well,
            // so any exception reaches the caller as a null result.
            ObjectSection objectSection = null;

            // Built up only in the catch block for the log entry; the early-return paths assign a
            // resource message but return without logging it.
            String strErrMessage = String.Empty;
            // Name of this method, used as a prefix in the logged error text.
            var strThisFuncName = MethodBase.GetCurrentMethod().Name;
            // Index into tabList and canvasList of the canvas now receiving graphs, taken from
            // each header's tabCountValue; it is also where trimming starts when a header fails
            // validation.
            int nPrevTabCount = 0;

            // Disposing the BinaryReader at the end of the using block also closes
            // mesFileDataStream, so the caller cannot read that stream afterwards. A tabCountValue
            // outside tabList throws IndexOutOfRangeException, which the catch below turns into a
            // logged null result.
            try
            {
                // Convert encoding
                using (BinaryReader reader = new BinaryReader(mesFileDataStream, Encoding.GetEncoding(FLanguage)))
                {
                    // Set docTabsList header
                    objectSection = new ObjectSection();

                    // Set canvas tab size
                    Canvas[] tabList = new Canvas[FFrame.CountCanvasWindowTabListSize];

                    // Loop the canvas tab size
                    for (int i = 0; i < FFrame.CountCanvasWindowTabListSize; i++)
                    {
                        // Set tab object
                        tabList[i] = new Canvas();

                        // Store tab info
                        tabList[i].tabInfo = this.FFrame.CountCanvasWindowTabList[i];

                        // Add tab to the list for graphs
                        objectSection.canvasList.Add(tabList[i]);
                    }

                    // tabCountValue of the previous graph; it is compared only from the second
                    // graph on, when tabCount is above zero, so the initial -1 never takes part in
                    // a comparison.
                    int prevTabId = -1;

                    // Set tab count
                    int tabCount = 0;

                    // Load all tabs
                    for (var i = 0; i < objectSectionLen; i++)
                    {
                        // Set the graph
                        Graph graph = new Graph();

                        #region Set common data to OCXSerialization class

                        // Get the objectSection
                        graph.oCXSerialization = graph.oCXSerialization.getOCXSerialization
                                                                        (
                                                                            reader
                                                                            , FFrame.FileVersionNum
                                                                        );

                        // Verify the result
                        if (graph.oCXSerialization == null)
                        {
                            // No header could be read, so the whole section is rejected and graphs
                            // already placed on canvases are dropped with it.
                            strErrMessage = Properties.Resources.eInvalidGraph;
                            return null;
                        }

                        // Every graph shares the importer's document and base list; both are set
                        // before validation and before any payload is read.
                        graph.Document = FDocument;
                        graph.BaseList = FBaseList;

                        // A header that is read but invalid does not discard the section: the flag
                        // is raised and canvases from the current tab onward are removed. Graphs
                        // already read on earlier tabs are kept.
                        if (IsValidGraphOCXSerialization(graph.oCXSerialization) != true )
                        {
                            // Lets the caller tell a trimmed section from a complete one, since
                            // both come back non-null.
                            IsParseFailure = true;
                            // RemoveRange would throw for a negative count, so an index past the
                            // end of the list gives null instead.
                            if (objectSection.canvasList.Count - nPrevTabCount < 0)
                            {
                                return null;
                            }
                            // Example: with 4 canvases and the current tab at 1, RemoveRange(1, 3)
                            // leaves only canvas 0. The current tab's canvas goes too, together
                            // with any graphs already added to it.
                            objectSection.canvasList.RemoveRange(nPrevTabCount, objectSection.canvasList.Count - nPrevTabCount);
                            // Returns without reading the remaining records from the stream.
                            return objectSection;
                        }

                        // Tabs changed
                        if (tabCount > 0)
                        {
                            // A new tab starts when the header's tab value differs from the
                            // previous graph's. For tab values 0, 0, 1, the first two graphs go to
                            // canvas 0, and the third stores canvas 0 and moves to canvas 1.
                            if (graph.oCXSerialization.tabCountValue != prevTabId)
                            {
                                // Writes the finished tab's canvas back into its slot before the
                                // index moves to the new tab.
                                objectSection.canvasList[nPrevTabCount] = tabList[nPrevTabCount];
                                nPrevTabCount = graph.oCXSerialization.tabCountValue;
                            }
                        }
                        // First graph
                        else
                        {
                            // The first graph sets the tab directly, so a section may begin on any
                            // tab, not only tab 0.
                            nPrevTabCount = graph.oCXSerialization.tabCountValue;
                        }



                        // Each branch reads its own payload from the same reader straight after
                        // the header, so record order in the stream must match. An interfaceId
                        // that matches no branch reads nothing more, and that graph is still added
                        // with only its header, so the next header is read from the bytes that
                        // follow.
                        if (graph.oCXSerialization.interfaceId == FIfIdDrawRect)
                        {
                            // Get the rectGraph
                            DrawRect drawRect = new DrawRect();
                            // Reads the rectangle record; as in every branch below, a null result
                            // returns null for the whole section without logging.
                            drawRect = drawRect.getDrawRect(reader);
                            if (drawRect == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetShape;
                                return null;
                            }

                            // Get the dataListGraph
                            if (drawRect.shape == 5)
                            {
                                // A rectangle whose shape is 5 is followed in the stream by a
                                // data-list record. Any other shape has no further payload and
                                // becomes a plain rect graph.
                                DataListGraph dataListGraph = new DataListGraph();
                                dataListGraph.drawRect = drawRect;

                                DrawDataList drawDataList = new DrawDataList();
                                // Must run after getDrawRect, because the data-list bytes follow
                                // the rectangle bytes directly.
                                dataListGraph.drawDataList = drawDataList.getDrawDataList(reader);
                                if (dataListGraph.drawDataList == null)
                                {
                                    strErrMessage = Properties.Resources.eFailedGetList;
                                    return null;
                                }
                                graph.dataListGraph = dataListGraph;
                            }
                            else
                            {
                                // Wraps the rectangle already read; no more bytes are consumed for
                                // this graph.
                                RectGraph rectGraph = new RectGraph();
                                rectGraph.drawRect = drawRect;
                                graph.rectGraph = rectGraph;
                            }
                            #endregion
                        }
                        //KMSpectralGraph
                        else if (graph.oCXSerialization.interfaceId == FIfIdKMSpecGraph)
                        {
                            #region Set KMSpectralGraph
                            // Get the kMSpectralGraph
                            KMSpectralGraph kMSpectralGraph = new KMSpectralGraph();
                            // The graph readers from here on receive FLanguage, the same value
                            // that chose the encoding for this reader.
                            graph.kMSpectralGraph = kMSpectralGraph.getKMSpectralGraph
                                                                    (
                                                                        reader
                                                                        , FLanguage
                                                                    );
                            if (graph.kMSpectralGraph == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetKMSpectralGraph;
                                return null;
                            }
                            #endregion
                        }
                        //ColorAbsGraph
                        else if (graph.oCXSerialization.interfaceId == FIfIdColorAbsGraph)
                        {
                            #region Set ColorAbsGraph
                            // Get the ColorAbsGraph
                            ColorAbsGraph colorAbsGraph = new ColorAbsGraph();
                            graph.colorAbsGraph = colorAbsGraph.getColorAbsGraph
                                                                (
                                                                    reader
                                                                    , FLanguage
                                                                );
                            if (graph.colorAbsGraph == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetColorAbsGraph;
                                return null;
                            }
                            #endregion
                        }
                        //ColorDiffGraph
                        else if (graph.oCXSerialization.interfaceId == FIfIdColorDiffGraph)
                        {
                            #region Set ColorDiffGraph
                            // Get the ColorDiffGraph
                            ColorDiffGraph colorDiffGraph = new ColorDiffGraph();
                            graph.colorDiffGraph = colorDiffGraph.getColorDiffGraph
                                                                  (
                                                                      reader
                                                                      , FLanguage
                                                                  );
                            if (graph.colorDiffGraph == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetColorDiffGraph;
                                return null;
                            }
                            #endregion
                        }
                        //TrendGraph
                        else if (graph.oCXSerialization.interfaceId == FIfIdTrendGraph1 ||
                                 graph.oCXSerialization.interfaceId == FIfIdTrendGraph2)
                        {
                            #region Set TrendGraph
                            // Get the TrendGraph
                            TrendGraph trendGraph = new TrendGraph();
                            // Both trend interface ids share one record layout and one reader.
                            graph.trendGraph = trendGraph.getTrendGraph
                                                          (
                                                              reader
                                                              , FLanguage
                                                          );
                            if (graph.trendGraph == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetTrendGraph;
                                return null;
                            }
                            #endregion
                        }
                        //PictureViewer
                        else if (graph.oCXSerialization.interfaceId == FIfIdDrawOleImage)
                        {
                            #region Set PictureViewer
                            // Get the pictureViewer
                            PictureViewer pictureViewer = new PictureViewer();
                            graph.pictureViewer = pictureViewer.getPictureViewer
                                                                (
                                                                    reader
                                                                    , FLanguage
                                                                );
                            if (graph.pictureViewer == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetPictureViewer;
                                return null;
                            }
                            #endregion
                        }
                        //Label / PointInformation
                        else if (graph.oCXSerialization.interfaceId == FIfIdLabel1 ||
                                 graph.oCXSerialization.interfaceId == FIfIdLabel2)
                        {
                            #region Set Label / PointInformation
                            // Get the label
                            Label label = new Label();
                            // The label reader also gets the interfaceId, the only branch that
                            // passes it, so the two label ids can be read differently.
                            graph.label = label.getLabel
                                                (
                                                    reader
                                                    , FLanguage
                                                    , graph.oCXSerialization.interfaceId
                                                );
                            if (graph.label == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetLabel;
                                return null;
                            }
                            #endregion
                        }
                        //RALLELORPseudoColor
                        else if (graph.oCXSerialization.interfaceId == FIfIdRALLELORPseudoColor)
                        {
                            #region Set RALLELORPseudoColor.cs
                            // Get the RALLELORPseudoColor
                            RALLELORPseudoColor ralleLorPseudoColor = new RALLELORPseudoColor();
                            // Stored in ralleLorPseudoColor; the graph fields are separate per
                            // type, and only the one for this interfaceId is set.
                            graph.ralleLorPseudoColor = ralleLorPseudoColor.getRALLELORPseudoColor
                                                                    (
                                                                        reader
                                                                        , FLanguage
                                                                    );
                            if (graph.ralleLorPseudoColor == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetRALLELORPseudoColg;
                                return null;
                            }
                            #endregion
                        }
                        //KMLineGraph
                        else if (graph.oCXSerialization.interfaceId == FIfIdKMLineGraph)
                        {
                            #region Set KMLineGraph.cs

                            KMLineGraph kMLineGraph = new KMLineGraph();
                            graph.kMLineGraph = kMLineGraph.getKMLineGraph
                                                            (
                                                                reader
                                                                , FLanguage
                                                            );
                            if (graph.kMLineGraph == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetKMLineGraph;
                                return null;
                            }
                            #endregion
                        }
                        else if (graph.oCXSerialization.interfaceId == FIfIdKMXYGraph)
                        {
                            #region Set KMXYGraph
                            KMXYGraph kmxyGraph = new KMXYGraph();
                            // Sets kMXYGraph; only the one field for this record's type is filled.
                            graph.kMXYGraph = kmxyGraph.getKMXYGraph
                                                            (
                                                                reader
                                                                , FLanguage
                                                            );
                            if (graph.kMXYGraph == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetKMXYGraph;
                                return null;
                            }
                            #endregion
                        }
                        else if (graph.oCXSerialization.interfaceId == FIfIdLab3DGraph)
                        {
                            #region Set Lab3DGraph
                            Lab3DGraph lab3DGraph = new Lab3DGraph();
                            graph.lab3DGraph = lab3DGraph.getLab3DGraph
                                                                (
                                                                    reader
                                                                    , FLanguage
                                                                );
                            if (graph.lab3DGraph == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetLab3DGraph;
                                return null;
                            }
                            #endregion
                        }
                        else if (graph.oCXSerialization.interfaceId == FIfIdKMNXYGraph)
                        {
                            #region Set KMNXYGraph
                            // Last known type; any other interfaceId falls through with no payload
                            // read.
                            KMNXYGraph kMNXYGraph = new KMNXYGraph();

                            // Get the KMNXYGraph
                            graph.kMNXYGraph = kMNXYGraph.getKMNXYGraph
                                                         (
                                                             reader
                                                             , FLanguage
                                                         );
                            if (graph.kMNXYGraph == null)
                            {
                                strErrMessage = Properties.Resources.eFailedGetKMNXYGraph;
                                return null;
                            }
                            #endregion
                        }

                        // Set the previous tab id
                        prevTabId = graph.oCXSerialization.tabCountValue;

                        // Add the graph
                        tabList[nPrevTabCount].CanvasGraph.Add(graph);

                        // Increment the tab count
                        tabCount++;

                    }

                    // Replace the updated tab
                    objectSection.canvasList[nPrevTabCount] = tabList[nPrevTabCount];
                }
            }
            catch (Exception ex)
            {
                // The message joins resource texts with the exception message and stack trace,
                // ends with a newline, and is logged with a fixed error code.
                strErrMessage = Properties.Resources.eFailedReadFile;
                strErrMessage = strErrMessage + Properties.Resources.MesFileData_getObjectSection_Error1;
                strErrMessage = strErrMessage + ex.Message;
                strErrMessage = strErrMessage + Properties.Resources.MesFileData_getObjectSection_StackTrace;
                strErrMessage = strErrMessage + ex.StackTrace;
                strErrMessage = strErrMessage + Environment.NewLine;

                // Output exception message to log
                TheLogger.Error
                        (
                            Properties.Resources.eOccurredIn + strThisFuncName + strErrMessage
                            , "E1010003"
                            , Properties.Resources.eFileData
                            , 1221
                        );

                // Any failure inside the reader, including a bad tab index or a short stream,
                // gives null, not a partial section.
                objectSection = null;
            }

            // Null on any failure, the trimmed section after an invalid header, or else every
            // canvas with its graphs.
            return (objectSection);
        }

        /// <summary>
        /// Applies one conversion list to all three base data lists in turn; each list is handled
        /// on its own, and the result is always true.
        /// </summary>
        private Boolean ConvertFilename(in List<FileNameConversion> fileNameConversionList)
        {
            // A null list is skipped inside ReconfigureBaseDataList, so missing lists do not stop
            // the others.
            this.ReconfigureBaseDataList(in fileNameConversionList, this.FBaseList.baseData1);
            this.ReconfigureBaseDataList(in fileNameConversionList, this.FBaseList.baseData2);
            this.ReconfigureBaseDataList(in fileNameConversionList, this.FBaseList.baseData3);
            return true;
        }

        /// <summary>
        /// Changes each BaseData in place, replacing its imageFilePath with the mapped write path
        /// or clearing it, so no original path survives.
        /// </summary>
        private void ReconfigureBaseDataList(in List<FileNameConversion> fileNameConversionList, List<BaseData> baseDatas)
        {
            // With no items or no conversion list, nothing is changed, not even cleared.
            if ((baseDatas == null) || (fileNameConversionList == null))
            {
                return;
            }

            foreach (var item in baseDatas)
            {
                // Items without an image path keep their null or empty value.
                if (string.IsNullOrEmpty(item.imageFilePath))
                {
                    continue;
                }

                // String equality here is ordinal and case-sensitive, so paths that differ only in
                // case do not match.
                if (fileNameConversionList.Any(x => x.FilePath == item.imageFilePath))
                {
                    // If several entries share the same FilePath, the first one in list order
                    // supplies the new path.
                    item.imageFilePath = fileNameConversionList.Where(x => x.FilePath == item.imageFilePath).FirstOrDefault().WriteFilePath;
                }
                else
                {
                    // A path with no entry in the conversion list is cleared, not left as it was.
                    item.imageFilePath = string.Empty;
                }
            }
        }

        //--------------------------------------------------
        // [getStringData] Get string data
        //--------------------------------------------------
        public static String getStringData(BinaryReader mesFileDataStream, int encode)
        {
            // Reads one length-prefixed string: a single length byte, or 0xFF followed by a
            // two-byte length.
            String strRet = String.Empty;

            // Get size
            int size = (int)mesFileDataStream.ReadByte();
            // 0xFF is an escape, so direct lengths run only from 0 to 254 and longer strings use
            // the two-byte form, up to 65535.
            if (size == 0xFF)
            {
                // Low byte first: for bytes FF 2C 01 the size is 0x01 << 8 plus 0x2C, which is
                // 300.
                int sizeLow = (int)mesFileDataStream.ReadByte();
                size = (int)mesFileDataStream.ReadByte() << 8;
                size += sizeLow;
            }

            // Get value
            strRet = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(size));
            // The string is already decoded with the code page given by encode. Encoding it to
            // UTF-8 and back leaves a well-formed string unchanged; only unpaired surrogates would
            // come back as replacement characters.
            byte[] utf8Text = Encoding.UTF8.GetBytes(strRet);
            strRet = Encoding.UTF8.GetString(utf8Text);

            // BinaryReader.ReadBytes returns fewer bytes at end of stream and does not throw, so a
            // truncated string comes back shortened.
            return (strRet);
        }

        /// <summary>
        /// Convert data attribute
        /// </summary>
        /// <param name="kind">Kind</param>
        /// <returns></returns>
        public static DataAttribute ConvertDataAttribute(int kind)
        {
            // Kinds come in pairs that share one attribute (0/1, 2/3, 4/5, 6/10, 8/9, 11/12), and
            // IsReflectance tells the members of a pair apart.
            switch (kind)
            {
                case 0: // SP
                case 1:
                    return DataAttribute.Spectrophotometric;
                case 2: // SC All
                case 3:
                    return DataAttribute.SpectralColor;
                case 4: // MB All
                case 5:
                    return DataAttribute.MultiBand;
                case 6: // CM
                case 10:
                    return DataAttribute.ColorCollection;
                case 7: // WPTH
                    return DataAttribute.Reflection;
                // Kinds 8 and 9 map to MultiBand, the same as 4 and 5.
                case 8: // LB ALL
                case 9:
                    return DataAttribute.MultiBand;
                case 11: // MB Reflection
                case 12:
                    return DataAttribute.MultiBandReflectance;
                // Any unknown kind, negatives included, is treated as SpectralColor.
                default:
                    return DataAttribute.SpectralColor;
            }
        }

        public static Boolean IsReflectance(int kind)
        {
            // Of each pair in ConvertDataAttribute, the first kind is reflectance and the second
            // is not; kind 7 has no partner and counts as reflectance.
            switch (kind)
            {
                case 0: // SP
                case 2: // SC All
                case 4: // MB All
                case 6: // CM
                case 7: // WPTH
                case 8: // LB ALL
                case 11: // MB Reflection
                    return true;

                case 1:
                case 3:
                case 5:
                case 9:
                case 10:
                case 12:
                // Unknown kinds are not reflectance, although ConvertDataAttribute still maps them
                // to SpectralColor.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Normalises one model name before wrapping it: the match is exact and case-sensitive, and
        /// every other name passes through unchanged.
        /// </summary>
        public static DeviceModel ConvertDeviceModel(String deviceName)
        {
            // Haze.Analyzer 1.0.0 で 測定器名が "CX-7" の場合
            if (deviceName == "CX-7")
            {
                deviceName = "CX-7200";
            }

            return (new DeviceModel(deviceName));
        }
        /// <summary>
        /// Wraps the string as given, with no checks here; the same holds for ConvertDeviceSerial.
        /// </summary>
        public static DeviceVariation ConvertDeviceVariation(String valiation)
        {
            return (new DeviceVariation(valiation));
        }
        public static DeviceSerial ConvertDeviceSerial(String serial)
        {
            return (new DeviceSerial(serial));
        }
        /// <summary>
        /// Tries four layouts in order, three dot-separated numbers, two dot-separated numbers, a
        /// 7-character digit run, then a 3-character digit run, and formats the first that parses.
        /// Anything else gives an empty version.
        /// </summary>
        public static DeviceFirmwareVersion ConvertDeviceFirmwareVersion(String version)
        {
            if (String.IsNullOrEmpty(version))
            {
                return new DeviceFirmwareVersion(string.Empty);
            }

            int major = 0;
            int minor = 0;
            int revision = 0;

            // A string without dots gives one part, so it skips both dotted checks and reaches the
            // length checks.
            var versionParts = version.Split('.');

            if (versionParts.Length == 3)
            {
                if (int.TryParse(versionParts[0], out major) && int.TryParse(versionParts[1], out minor) && int.TryParse(versionParts[2], out revision))
                {
                    // Example: "1.2.30" gives major 1, minor 2 and revision 30 in the default
                    // format.
                    return (new DeviceFirmwareVersion(string.Format(Properties.Resources.eDeviceFirmwareDefaultFormat, major, minor, revision)));
                }
            }

            if (versionParts.Length == 2)
            {
                if (int.TryParse(versionParts[0], out major) && int.TryParse(versionParts[1], out minor))
                {
                    // Two-part versions use the second format, with revision still 0 from its
                    // initial value.
                    return (new DeviceFirmwareVersion(string.Format(Properties.Resources.eDeviceFirmwareMaeStudioFormat, major, minor, revision)));
                }
            }

            // Example: "1020345" splits as "1", "02", "0345", so major 1, minor 2 and revision
            // 345.
            if (version.Length == 7)
            {
                if (int.TryParse(version.Substring(0, 1), out major) && int.TryParse(version.Substring(1, 2), out minor) && int.TryParse(version.Substring(3), out revision))
                {
                    return (new DeviceFirmwareVersion(string.Format(Properties.Resources.eDeviceFirmwareDefaultFormat, major, minor, revision)));
                }
            }

            // Example: "102" gives major 1 and minor 2, with revision left at 0.
            if (version.Length == 3)
            {
                if (int.TryParse(version.Substring(0, 1), out major) && int.TryParse(version.Substring(1, 2), out minor))
                {
                    return (new DeviceFirmwareVersion(string.Format(Properties.Resources.eDeviceFirmwareMaeStudioFormat, major, minor, revision)));
                }
            }

            // No layout matched, for example "1.x" or "12345", so the version is empty.
            return new DeviceFirmwareVersion(string.Empty);
        }

        /// <summary>
        /// Accepts any of the listed exact layouts; a string that fits none of them, or null,
        /// silently becomes the current local time.
        /// </summary>
        public static DateTimeOffset ConvertDateTime(String datetime)
        {

            // Layouts without K or z carry no offset and are read as local time. Literal
            // separators must match exactly, and "f" takes a single fractional-second digit.
            var supportedDateFormats = new[] {
                "yyyy/M/d HH:mm:ss" // Before Haze.Analyzer 1.1.0 Compatibility
              , "yyyyMMdd_HHmmss_"  // Before MA-5 patch Compatibility
              , "yyyyMMdd_HHmm_"    // Welrevel V.2.0
              , "yyyyMMdd_HHmmss_"

                // Haze.Analyzer 1.1.0
              , "yyyyMMdd-HHmmssK"
              , "yyyyMMdd-HHmmsszK"

                // Haze.Analyzer 1.2.0
              , "yyyyMMdd-HHmmssfK"
              , "yyyyMMdd-HHmmssfzK"

              , "yyyyMMdd-HHmmsszK.fffffff" // Haze.Analyzer 1.5.15.3 .fffffff
              , "yyyyMMdd-HHmmssfK.fffffff"

                // Welrevel helper test use such as "yyyyM"
              , "yyyyM"
            };

            DateTimeOffset dateTime;

            try
            {
                // A null provider means the current culture, so "/" and ":" in the layouts are
                // that culture's date and time separators.
                dateTime = DateTimeOffset.ParseExact(datetime, supportedDateFormats, null, DateTimeStyles.None);
            }
            catch
            {
                // The fallback hides parse failures: callers cannot tell a bad timestamp from one
                // taken now.
                dateTime = DateTimeOffset.Now;
            }

            return dateTime;
        }

        /// <summary>
        /// An empty string gives the current UTC time. An unknown cultureName makes the CultureInfo
        /// constructor throw, and that exception is not caught here.
        /// </summary>
        private static DateTimeOffset GetValidUtcDateTime(string dateStr, string cultureName)
        {
            if (string.IsNullOrEmpty(dateStr))
            {
                return DateTimeOffset.UtcNow;
            }

            var result = new DateTime();
            var ci = new CultureInfo(cultureName);
            // The TryParse result is ignored, so an unparsable string leaves DateTime.MinValue,
            // not the current time.
            DateTime.TryParse(dateStr, ci, DateTimeStyles.None, out result);
            // A value without a kind is treated as local time and shifted to UTC; the implicit
            // conversion to DateTimeOffset then gives a zero offset.
            return result.ToUniversalTime();
        }

        /// <summary>
        /// Ids are grouped by hundreds: 1xx specular component, 2xx and 5xx geometry, 3xx UV
        /// condition and 4xx backing. Any other id gives SpecularComponent.NotAvailable.
        /// </summary>
        public static IProperty ConvertGroupTraitProperty(Int32 id, Boolean isHaze)
        {
            switch (id)
            {
                case 101:
                    return SpecularComponent.SCI;
                case 102:
                    return SpecularComponent.SCE;

                case 201:
                    return Geometry.Geo_ma25;
                case 202:
                    return Geometry.Geo_ma45;
                case 203:
                    return Geometry.Geo_ma75;

                case 301:
                    return UvCondition.Full;
                case 302:
                    return UvCondition.Cut;
                case 303:
                    return UvCondition.Adjust;

                case 401:
                    // The two backing types share no base but IProperty, so each branch is cast
                    // for the conditional operator to have one result type; isHaze picks the haze
                    // or opacity family.
                    return (isHaze)? (IProperty)HazeBacking.WhiteBack: (IProperty)OpacityBacking.WhiteBack;
                case 402:
                    return (isHaze) ? (IProperty)HazeBacking.BlackBack : (IProperty)OpacityBacking.BlackBack;

                // In the 5xx range, the tens digit (0, 1, 2) picks the DP, Left or Right family,
                // and the units digit 1 to 6 picks the same six geometries in the same order in
                // each family.
                case 501:
                    return Geometry.Geo_45_m15as_DP;
                case 502:
                    return Geometry.Geo_45_15as_DP;
                case 503:
                    return Geometry.Geo_45_25as_DP;
                case 504:
                    return Geometry.Geo_45_45as_DP;
                case 505:
                    return Geometry.Geo_45_75as_DP;
                case 506:
                    return Geometry.Geo_45_110as_DP;

                case 511:
                    return Geometry.Geo_45_m15as_Left;
                case 512:
                    return Geometry.Geo_45_15as_Left;
                case 513:
                    return Geometry.Geo_45_25as_Left;
                case 514:
                    return Geometry.Geo_45_45as_Left;
                case 515:
                    return Geometry.Geo_45_75as_Left;
                case 516:
                    return Geometry.Geo_45_110as_Left;

                case 521:
                    return Geometry.Geo_45_m15as_Right;
                case 522:
                    return Geometry.Geo_45_15as_Right;
                case 523:
                    return Geometry.Geo_45_25as_Right;
                case 524:
                    return Geometry.Geo_45_45as_Right;
                case 525:
                    return Geometry.Geo_45_75as_Right;
                case 526:
                    return Geometry.Geo_45_110as_Right;

                // Unlisted ids such as 103 or 507 land here, not in the nearest group.
                default:
                    return SpecularComponent.NotAvailable;
            }
        }

        /// <summary>
        /// True only for the three UV condition values, such as the results for ids 301, 302 and
        /// 303; any other property, including null, gives false.
        /// </summary>
        public static Boolean IsUvCondition(IProperty property)
        {
            if ((property == UvCondition.Full) || (property == UvCondition.Cut) || (property == UvCondition.Adjust))
            {
                return true;
            }

            return false;
        }
    }
}
