/*
 * Prints measurement results to a serial receipt printer through a DpuS245 device object. Print
 * chooses a path from the data tree's selected node. With an evaluation, DataTreePrint picks the
 * angle group traits to print. Without one, DummyPrint builds and evaluates a fixed dummy target
 * and sample. Both paths push the port settings with SerialPortSetting, then connect and print
 * these blocks in order: optional header, a sample property block, target and sample blocks for
 * each group trait, optional footer, and a paper feed. They disconnect in a finally block. Each
 * result row is built from fixed-width resource format cells that are cut to exact lengths.
 */
#region Using

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using DradeVio.Welrevel.Libs.Nx.Properties;
using DradeVio.Welrevel.Libs.Sensor.SerialPrinter;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using static DradeVio.Welrevel.Libs.Nx.Properties.Resources;
using static DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization;

using Target = DradeVio.Welrevel.Libs.Core.Target;

#endregion

namespace DradeVio.Welrevel.Libs.Nx.SerialPrinter
{
    /// <summary>
    /// Holds the print layout and serial settings as plain properties. No property is checked when
    /// it is set; values are read only when a print runs.
    /// </summary>
    public class SerialPrinter
    {
        #region Field

        /// <summary>
        /// Device object created once in the constructor and reused for every print. Its port
        /// settings are overwritten by SerialPortSetting before each Connect.
        /// </summary>
        private DpuS245 _serialPrinter;
        /// <summary>
        /// Used only by DummyPrint, which initializes and evaluates it twice in a row.
        /// </summary>
        private IEvaluator _evaluator;
        /// <summary>
        /// Looked up by GUID to validate user illuminants and to number them in the printed labels.
        /// </summary>
        private UserIlluminantCollection _userIlluminantCollection;
        /// <summary>
        /// Looked up by equation name to print a user equation as its 1-based position in this
        /// list.
        /// </summary>
        private UserEquationCollection _userEquationCollection;

        private bool _isPrintHeaderEnabled;

        /// <summary>
        /// Header template; the date and time tokens and the token NumberCount are replaced by
        /// PrintHeaderFooter.
        /// </summary>
        private string _headerString;

        /// <summary>
        /// Printed zero-padded to at least four digits in place of NumberCount in the header.
        /// </summary>
        private int _headerEditNumber;

        private bool _isPrintFooterEnabled;

        private string _footerString;

        private int _footerEditNumber;

        /// <summary>
        /// Converted to a numeric rate by GetBaudRateValue; values that match no case fall back to
        /// 9600.
        /// </summary>
        private InstrumentCommunicationSettingsOptionViewModel.Baudrate _baudRate;

        private Parity _parityBit;

        /// <summary>
        /// Only 7 is kept as given; any other value, including the default 0, is sent to the device
        /// as 8.
        /// </summary>
        private int _dataBits;

        /// <summary>
        /// Replaced with StopBits.One by SerialPortSetting on every print.
        /// </summary>
        private StopBits _stopBit;

        private string _portName;

        /// <summary>
        /// Targets are printed only when this is true; on the DataTreePrint path the evaluation
        /// must also have a target.
        /// </summary>
        private bool _isPrintTargetEnabled;

        /// <summary>
        /// Items printed in each target block, in list order; null entries are skipped, and the
        /// list itself must be set before printing.
        /// </summary>
        private List<IListItem> _targetPrintItem;

        /// <summary>
        /// Items printed in each sample block, in list order; null entries are skipped, and the
        /// list must be set before printing.
        /// </summary>
        private List<IListItem> _samplePrintItem;

        #endregion

        #region Constructor

        /// <summary>
        /// Sets only the port name, the device language and the collaborators. The other serial
        /// settings keep their defaults until callers assign the properties, so DataBits 0 prints
        /// as 8 data bits.
        /// </summary>
        public SerialPrinter(string portName, string languageId, IEvaluator evaluator, UserIlluminantCollection userIlluminantCollection, UserEquationCollection userEquationCollection)
        {
            _serialPrinter = new DpuS245();
            PortName = portName;
            // The language ID goes straight to the device object, not to a field of this class.
            _serialPrinter.SystemLanguageID = languageId;
            _evaluator = evaluator;
            _userIlluminantCollection = userIlluminantCollection;
            _userEquationCollection = userEquationCollection;
        }

        #endregion

        #region Property

        public bool IsPrintHeaderEnabled { get => _isPrintHeaderEnabled; set => _isPrintHeaderEnabled = value; }

        public string HeaderString { get => _headerString; set => _headerString = value; }

        public int HeaderEditNumber { get => _headerEditNumber; set => _headerEditNumber = value; }

        public bool IsPrintFooterEnabled { get => _isPrintFooterEnabled; set => _isPrintFooterEnabled = value; }

        public string FooterString { get => _footerString; set => _footerString = value; }

        public int FooterEditNumber { get => _footerEditNumber; set => _footerEditNumber = value; }
        
        /// <summary>
        /// Stored as the view model's enum and mapped to an integer only when the port is
        /// configured.
        /// </summary>
        public InstrumentCommunicationSettingsOptionViewModel.Baudrate BaudRate { get => _baudRate; set => _baudRate = value; }

        public Parity ParityBit { get => _parityBit; set => _parityBit = value; }

        public int DataBits { get => _dataBits; set => _dataBits = value; }

        public StopBits StopBit { get => _stopBit; set => _stopBit = value; }

        public string PortName { get => _portName; set => _portName = value; }

        public bool IsPrintTargetEnabled { get => _isPrintTargetEnabled; set => _isPrintTargetEnabled = value; }

        public List<IListItem> TargetPrintItem { get => _targetPrintItem; set => _targetPrintItem = value; }

        public List<IListItem> SamplePrintItem { get => _samplePrintItem; set => _samplePrintItem = value; }
            #endregion

        #region Method

        /// <summary>
        /// Entry point. A selected node with an evaluation prints real data; any other node prints
        /// the dummy layout, which still uses the tree's DataCollection.
        /// </summary>
        public void Print(DataTree datatree)
        {
            if (datatree.TheCurrentSelectedNode.HasEvaluation)
            {
                DataTreePrint(datatree);
            }
            else
            {
                DummyPrint(datatree);
            }
        }

        /// <summary>
        /// Prints the selected node's evaluation. The connection is opened for the whole job and
        /// closed in finally, so the port is released even when a formatting step throws. Connect
        /// is called before the try, so if Connect itself fails, Disconnect is not reached.
        /// </summary>
        private void DataTreePrint(DataTree datatree)
        {
            var evaluation = datatree.TheCurrentSelectedNode.Evaluation;
            var datacollection = datatree.DataCollection;


            // Settings must be copied to the device before Connect, or the port opens with
            // whatever the previous job left.
            SerialPortSetting();
            _serialPrinter.Connect();
            try
            {
                if(IsPrintHeaderEnabled)
                {
                    PrintHeaderFooter(HeaderString, HeaderEditNumber);
                }

                // Property lines come from the sample alone and are printed once, before any
                // per-angle block.
                PrintDataProperty(evaluation.Sample);

                // Collects the group traits that each get their own target and sample block, in
                // print order.
                var GroupTraits = new List<GroupTrait>();

                // A sample with more than one group trait prints one block per trait, in the
                // sample's order.
                if (evaluation.Sample.Data.Traits.GroupTraits.Count() > 1)
                {
                    GroupTraits = evaluation.Sample.Data.Traits.GroupTraits;
                }
                else
                {
                    // With one trait or none and a single evaluation row, row 0's trait is the
                    // only block.
                    if (evaluation.Rows == 1)
                    {
                        GroupTraits.Add(evaluation.GetGroupTrait(0));
                    }
                    else
                    {
                        // For each bank, collects the properties whose value is exactly of type
                        // SpecularComponent. Each bank is cast as Spectrum and then to
                        // MeasuredColorBase to read its properties.
                        var SpecularPropertyLists = evaluation.Sample.Data.Banks.Select(x => ((MeasuredColorBase)(x as Spectrum)).Properties.Where(y => y.Value.GetType() == typeof(SpecularComponent)).ToList()).ToList();

                        foreach (var SpecularProperties in SpecularPropertyLists)
                        {
                            foreach (var SpecularProperty in SpecularProperties)
                            {
                                // A row is kept when its group trait display string equals the
                                // specular property's display string. Example: with two banks
                                // whose specular values match rows 0 and 1 respectively, the list
                                // becomes row 0's trait then row 1's. A row that matches several
                                // properties is added once per match.
                                for (int row = 0; row < evaluation.Rows; row++)
                                {
                                    var GT = evaluation.GetGroupTrait(row);
                                    if (GT.DispString() == SpecularProperty.Value.DispString)
                                    {
                                        GroupTraits.Add(GT);
                                    }
                                }
                            }
                        }
                    }
                }

                // For each angle, the target block is printed before the sample block. An empty
                // trait list prints only the header, properties, footer and feed.
                foreach (var AngleTrait in GroupTraits)
                {
                    // The target is looked up through the DataCollection overload of PrintTarget,
                    // which filters items by Id.
                    if (IsPrintTargetEnabled && evaluation.Target != null)
                    {
                        PrintTarget(evaluation.Target, AngleTrait, datacollection);
                    }
                    PrintSample(evaluation.Sample, AngleTrait, evaluation);
                }

                if (IsPrintFooterEnabled)
                {
                    PrintHeaderFooter(FooterString, FooterEditNumber);
                }

                // Advances the paper after the footer so the last lines clear the printer.
                _serialPrinter.FeedPaper();
            }
            finally
            {
                _serialPrinter.Disconnect();
            }

        }

        /// <summary>
        /// Prints a fixed example layout when the selected node has no evaluation. The target and
        /// sample are built from identical dummy spectra with one SCI component, and each gets its
        /// own evaluation.
        /// </summary>
        private void DummyPrint(DataTree datatree)
        {
            // Both builders get the same settings, so the target and sample carry matching spectra
            // and gloss.
            var target = CreateDummyTarget(MeasuredType.Reflectance, MeasurementMode.COLOR_AND_GLOSS, MeasurementArea.MAV_8mm, UvCondition.Full, new SpecularComponent[] { SpecularComponent.SCI });
            var sample = CreateDummySample(MeasuredType.Reflectance, MeasurementMode.COLOR_AND_GLOSS, MeasurementArea.MAV_8mm, UvCondition.Full, new SpecularComponent[] { SpecularComponent.SCI });
            // The sample is evaluated against the dummy target first. The second Initialize
            // replaces the evaluator's state, so the sample result must be taken before it.
            _evaluator.Initialize(new RDEvaluationStrategy(), sample, target);
            var sampleEvaluation = _evaluator.Evaluate();
            // The target is evaluated on its own with no reference, giving the Evaluation passed
            // to the target overload of PrintTarget.
            _evaluator.Initialize(new RDEvaluationStrategy(), target, null);
            var targetEvaluation = _evaluator.Evaluate();

            var datacollection = datatree.DataCollection;

            // Same settings, connect and finally-disconnect sequence as DataTreePrint.
            SerialPortSetting();
            _serialPrinter.Connect();
            try
            {
                if (IsPrintHeaderEnabled)
                {
                    PrintHeaderFooter(HeaderString,HeaderEditNumber);
                    // Only this path adds a blank line after the header.
                    _serialPrinter.SendNewLine();
                }

                PrintDataProperty(sample);

                if (IsPrintTargetEnabled)
                {
                    // The dummy target always exists, so only IsPrintTargetEnabled decides.
                    // NoTrait prints one block with no angle label unless its display string
                    // differs from StringNoUV.
                    PrintTarget(target, GroupTrait.NoTrait, targetEvaluation);
                }
                PrintSample(sample, GroupTrait.NoTrait, sampleEvaluation);

                if(IsPrintFooterEnabled)
                {
                    PrintHeaderFooter(FooterString, FooterEditNumber);
                }

                _serialPrinter.FeedPaper();
            }
            finally
            {
                _serialPrinter.Disconnect();
            }
        }

        /// <summary>
        /// Prints two lines of property text for the sample. The properties come from the first
        /// spectrum when one exists, otherwise from the first color; with neither, indexing
        /// Colors[0] throws.
        /// </summary>
        private void PrintDataProperty(Sample sample)
        {
            IReadOnlyDictionary<PropertyCode, IProperty> PropList;
            if (sample.Data.Spectrums.Count > 0)
            {
                PropList = ((MeasuredColorBase)sample.Data.Spectrums[0]).Properties;
            }
            else
            {
               PropList = sample.Data.Colors[0].Properties;
            }

            // These two properties are read with the indexer and must be present; a missing key
            // throws from the lookup. They print as one line joined by " / ".
            var first = PropList[(PropertyCode)9034].DispString;
            var second = PropList[(PropertyCode)9036].DispString;
            var print = first + " / " + second;
            _serialPrinter.Print(print, false);
            _serialPrinter.SendNewLine();

            // The next four properties are optional; each present one adds its display string plus
            // a comma, and a missing one adds nothing.
            string PropString1 = string.Empty;
            if(PropList.ContainsKey((PropertyCode)9015))
            {
                PropString1 = PropList[(PropertyCode)9015].DispString +",";
            }

            string PropString2 = string.Empty;
            if(PropList.ContainsKey((PropertyCode)9014))
            {
                PropString2 = PropList[(PropertyCode)9014].DispString + ",";
            }

            string PropString3 = string.Empty;
            if(PropList.ContainsKey((PropertyCode)9027))
            {
                PropString3 = PropList[(PropertyCode)9027].DispString + ",";
            }

            string PropString4 = string.Empty;
            if (PropList.ContainsKey((PropertyCode)9012))
            {
                PropString4 = PropList[(PropertyCode)9012].DispString + ",";
            }
            // Example: if only the first and last optional properties exist, the line is "A,B,"
            // with a trailing comma. If none exist, an empty string is printed.
            print = PropString1 + PropString2 + PropString3 + PropString4;

            // No newline is sent after this line; the next block's first Print follows it
            // directly.
            _serialPrinter.Print(print, false);

    }

        /// <summary>
        /// Fills a header or footer template and prints it with the device's second argument set to
        /// true, unlike the other calls in this class.
        /// </summary>
        private void PrintHeaderFooter(string strtemp, int editnum)
        {
            var EditNumString = editnum.ToString("D4");
            // Time tokens are filled first, then NumberCount gets the edit number with at least
            // four digits: 7 becomes 0007, while 12345 stays 12345.
            var strReplaseToTime = GetCurrentTime(strtemp).Replace("NumberCount", editnum.ToString("0000"));
            _serialPrinter.Print(strReplaseToTime,true);
        }

        /// <summary>
        /// Replaces date and time tokens with the current local time. Replace is case-sensitive, so
        /// MM becomes the month and mm the minute, and each token is zero-padded to two digits
        /// except YYYY, which gets four.
        /// </summary>
        private string GetCurrentTime(string strtemp)
        {
            DateTime timeNow = DateTime.Now;
            var str = strtemp.Replace("YYYY", timeNow.Year.ToString("0000")).Replace("yyyy", timeNow.Year.ToString("00"))
                .Replace("MM", timeNow.Month.ToString("00")).Replace("DD",timeNow.Day.ToString("00")).Replace("hh",timeNow.Hour.ToString("00"))
                .Replace("mm", timeNow.Minute.ToString("00")).Replace("ss", timeNow.Second.ToString("00"));

            return str;
        }

        /// <summary>
        /// Prints a target block for the DataTreePrint path. The heading line is followed by the
        /// target name, then one 24-character row per printable item, then a blank line.
        /// </summary>
        private void PrintTarget(Target target, GroupTrait group, DataCollection dataCollection)
        {
            string angleString = string.Empty;
            // The angle label is omitted when the group's display string equals StringNoUV, so the
            // heading becomes just "target:".
            angleString = group.DispString() != StringNoUV ? group.DispString() : string.Empty;
            string print = "target:" + angleString;
            _serialPrinter.Print(print, false);

            print = (string)target.Name;
            _serialPrinter.Print(print, false);

            // Looks up the target's own evaluation by its DataID with no reference, so target
            // results are computed for the target alone.
            var targetEvaluation = dataCollection.GetEvaluation(target.DataID, null);

            foreach (var item in TargetPrintItem)
            {
                // Only this overload skips items with a negative Id or Id 2100; null items are
                // skipped everywhere.
                if (item != null && item.Id >= 0 && item.Id != 2100)
                {
                    var evaluationResult = GetEvaluationResult(item, targetEvaluation, group);

                    // Validity decides both the illuminant label and whether a value or the
                    // not-available cell is printed.
                    bool valid = CheckValidIlluminanut(item);

                    string dispColorString = string.Empty;
                    switch (item)
                    {
                        case ColorListItem coloritem:

                            ColorListItem colorItem = item as ColorListItem;

                            // The setting is built only to ask whether this item shows an
                            // observation condition; it decides between the split label and the
                            // single long name cell.
                            if (ListItemSettingsViewModel.IsVisibleObservationCondition(CretaeColorListItemSetting(colorItem)))
                            {
                                // Deg2 prints "2"; any other observer prints "10".
                                string obserbertemp = (colorItem.ObservationConditionItem.Observer == ObserverEnum.Deg2) ? "2" : "10";
                                string illuminanttemp = valid ? GetIlluminantString(colorItem) : StringNoUV;
                                // Split label: the name cell cut to 7 characters, a pipe, the
                                // observer cell cut to 2, the illuminant cell cut to 3 and a
                                // closing pipe. Each Substring assumes the resource format pads
                                // its cell to at least that length; a shorter result would throw.
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 7) +
                                                  Properties.Resources.IDS_PIPE_GT + string.Format(Properties.Resources.IDS_OBSERVATION_CONDITION_CELL, new object[] { obserbertemp }).Substring(0, 2) +
                                                  string.Format(Properties.Resources.IDS_ILLUMINANT_CELL, new object[] { illuminanttemp }).Substring(0, 3) + Properties.Resources.IDS_PIPE_GT;
                            }
                            else
                            {
                                // Without an observation condition, the name fills a 14-character
                                // cell.
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            }
                            break;

                        case KsListItem kscoloritem:

                            KsListItem ksItem = item as KsListItem;
                            if (ListItemSettingsViewModel.IsVisibleObservationCondition(CretaeColorListItemSetting(ksItem)))
                            {
                                string obserbertemp = (ksItem.ObservationConditionItem.Observer == ObserverEnum.Deg2) ? "2" : "10";
                                string illuminanttemp = valid ? GetIlluminantString(ksItem) : StringNoUV;
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 7) +
                                                  Properties.Resources.IDS_PIPE_GT + string.Format(Properties.Resources.IDS_OBSERVATION_CONDITION_CELL, new object[] { obserbertemp }).Substring(0, 2) +
                                                  string.Format(Properties.Resources.IDS_ILLUMINANT_CELL, new object[] { illuminanttemp }).Substring(0, 3) + Properties.Resources.IDS_PIPE_GT;
                            }
                            else
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            }
                            break;

                        case UserEquationListItem EquationItem:

                            UserEquationListItem userEquationListItem = item as UserEquationListItem;
                            // Pairs each user equation with its list index and keeps those whose
                            // name matches the item's equation name.
                            var AllUserEquations = from userEquation in _userEquationCollection.UserEquationList.Select((userEquation, index) => new { userEquation, index })
                                                   where userEquationListItem.EquationData.Name == userEquation.userEquation.Value.Name
                                                   select userEquation;

                            // Only the first match is used; the label is the translated user
                            // equation text plus the 1-based index, so the third equation prints
                            // with 3. If no name matches, the label stays empty. This label is not
                            // truncated.
                            foreach (var g in AllUserEquations)
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_CELL, TheGlobalization.Default.T(Properties.Resources.IDS_PP_USER_EQUATION) + (g.index + 1).ToString());
                                break;
                            }

                            break;

                        case PropertyListItem propertyitem:
                            // An item whose display string equals the translated label
                            // IDS_PP_KEY_LABEL_302 uses the short 4-character cell; every other
                            // property item uses the 14-character cell.
                            if (item.DispString() == TheGlobalization.Default.T(IDS_PP_KEY_LABEL_302))
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_SHORT_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 4);
                            }
                            else
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            }
                            break;

                        default:
                            dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            break;
                    }

                    string resultstring = string.Empty;

                    // A value is printed only for a valid item whose result is neither a
                    // no-license nor an error result; everything else prints the not-available
                    // cell.
                    if (valid && !(evaluationResult is NoLicenseEvaluationResult) && !(evaluationResult is ErrorEvaluationResult))
                    {
                        string result = evaluationResult.ToDispObject().ToString();
                        // The display value is first placed in the 9-character number cell; the
                        // checks below test this cut text.
                        string str = String.Format(IDS_NUMBER_CELL, new object[] { result }).Substring(0, 9);

                        // A value containing the infinity sign prints as not available.
                        if (str.Contains('∞'))
                        {
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { IDS_NOT_AVALAIBLE }).Substring(0, 9);
                        }
                        else if (Double.TryParse(str,out double value) && value < 0)
                        {
                            // A negative number is wrapped in the number cell again without the
                            // quote prefix used for other values.
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { str }).Substring(0, 9);
                        }
                        else if (DateTime.TryParse(evaluationResult.ToDispObject().ToString(), out var dateTime))
                        {
                            // A value that parses as a date and time is printed as its full
                            // display string, with no cell and no truncation.
                            resultstring = evaluationResult.ToDispObject().ToString();
                        }
                        else if (item is SignalColorListItem signalItem)
                        {
                            // Signal items print a quote prefix and the pass or fail text. The
                            // pass text is chosen only when the result equals the translated pass
                            // label; any other result prints fail.
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { Properties.Resources.IDS_DOUBLE_QUOTE + (result == TheGlobalization.Default.T(IDS_PASS) ? Properties.Resources.IDS_EC_PASS : Properties.Resources.IDS_EC_FAIL) }).Substring(0, 9);
                        }
                        else
                        {
                            // Other values, including non-negative numbers, print with the quote
                            // prefix in front of the already cut text, and the cell is cut to 9
                            // characters again.
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { Properties.Resources.IDS_DOUBLE_QUOTE + str }).Substring(0, 9);
                        }
                    }
                    else
                    {
                        resultstring = String.Format(IDS_NUMBER_CELL, new object[] { IDS_NOT_AVALAIBLE }).Substring(0, 9);
                    }

                    var streval = dispColorString + Properties.Resources.IDS_PIPE_GT + resultstring;

                    // The label, a pipe and the result cell are placed in the row cell and cut to
                    // 24 characters, so any overflow from a long label or date is dropped.
                    print = String.Format(IDS_TARGET_SAMPLE_CELL, new object[] { streval }).Substring(0, 24);

                    _serialPrinter.Print(print, false);
                }
            }

            // A blank line separates this block from the next.
            _serialPrinter.SendNewLine();
        }

        /// <summary>
        /// Prints a target block from an evaluation the caller already has, used by DummyPrint.
        /// Labels and values are built as in the DataCollection overload, but only null items are
        /// skipped, with no Id filter.
        /// </summary>
        private void PrintTarget(Target target, GroupTrait group, Evaluation targetEvaluation)
        {
            string angleString = string.Empty;
            angleString = group.DispString() != StringNoUV ? group.DispString() : string.Empty;
            string print = "target:" + angleString;
            _serialPrinter.Print(print, false);

            print = (string)target.Name;
            _serialPrinter.Print(print, false);

            // Uses the same TargetPrintItem list as the other overload, so both paths print the
            // same target items.
            foreach (var item in TargetPrintItem)
            {
                if (item != null)
                {
                    var evaluationResult = GetEvaluationResult(item, targetEvaluation, group);

                    bool valid = CheckValidIlluminanut(item);

                    string dispColorString = string.Empty;
                    switch (item)
                    {
                        case ColorListItem coloritem:

                            ColorListItem colorItem = item as ColorListItem;

                            if (ListItemSettingsViewModel.IsVisibleObservationCondition(CretaeColorListItemSetting(colorItem)))
                            {
                                string obserbertemp = (colorItem.ObservationConditionItem.Observer == ObserverEnum.Deg2) ? "2" : "10";
                                string illuminanttemp = valid ? GetIlluminantString(colorItem) : StringNoUV;
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 7) +
                                                  Properties.Resources.IDS_PIPE_GT + string.Format(Properties.Resources.IDS_OBSERVATION_CONDITION_CELL, new object[] { obserbertemp }).Substring(0, 2) +
                                                  string.Format(Properties.Resources.IDS_ILLUMINANT_CELL, new object[] { illuminanttemp }).Substring(0, 3) + Properties.Resources.IDS_PIPE_GT;                
                            }
                            else
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            }
                            break;

                        case KsListItem kscoloritem:

                            KsListItem ksItem = item as KsListItem;
                            if (ListItemSettingsViewModel.IsVisibleObservationCondition(CretaeColorListItemSetting(ksItem)))
                            {
                                string obserbertemp = (ksItem.ObservationConditionItem.Observer == ObserverEnum.Deg2) ? "2" : "10";
                                string illuminanttemp = valid ? GetIlluminantString(ksItem) : StringNoUV;
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 7) +
                                                  Properties.Resources.IDS_PIPE_GT + string.Format(Properties.Resources.IDS_OBSERVATION_CONDITION_CELL, new object[] { obserbertemp }).Substring(0, 2) +
                                                  string.Format(Properties.Resources.IDS_ILLUMINANT_CELL, new object[] { illuminanttemp }).Substring(0, 3) + Properties.Resources.IDS_PIPE_GT;
                            }
                            else
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            }
                            break;

                        case UserEquationListItem EquationItem:

                            UserEquationListItem userEquationListItem = item as UserEquationListItem;
                            var AllUserEquations = from userEquation in _userEquationCollection.UserEquationList.Select((userEquation, index) => new { userEquation, index })
                                               where userEquationListItem.EquationData.Name == userEquation.userEquation.Value.Name
                                                select userEquation;

                            foreach(var g in AllUserEquations)
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_CELL, TheGlobalization.Default.T(Properties.Resources.IDS_PP_USER_EQUATION)+(g.index + 1).ToString());
                                break;
                            }

                            break;

                        case PropertyListItem propertyitem:
                            if (item.DispString() == TheGlobalization.Default.T(IDS_PP_KEY_LABEL_302))
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_SHORT_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 4);
                            }
                            else
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            }
                            break;

                        default:
                            dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            break;
                    }

                    string resultstring = string.Empty;

                    if (valid && !(evaluationResult is NoLicenseEvaluationResult) && !(evaluationResult is ErrorEvaluationResult))
                    {
                        string result = evaluationResult.ToDispObject().ToString();
                        string str = String.Format(IDS_NUMBER_CELL, new object[] { result }).Substring(0, 9);

                        if (str.Contains('∞'))
                        {
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { IDS_NOT_AVALAIBLE }).Substring(0, 9);
                        }
                        else if (Double.TryParse(str, out double value) && value < 0)
                        {
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { str }).Substring(0, 9);
                        }
                        else if (DateTime.TryParse(evaluationResult.ToDispObject().ToString(), out var dateTime))
                        {
                            resultstring = evaluationResult.ToDispObject().ToString();
                        }
                        else if (item is SignalColorListItem signalItem)
                        {
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { Properties.Resources.IDS_DOUBLE_QUOTE + (result == TheGlobalization.Default.T(IDS_PASS) ? Properties.Resources.IDS_EC_PASS : Properties.Resources.IDS_EC_FAIL) }).Substring(0, 9);
                        }
                        else
                        {
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { Properties.Resources.IDS_DOUBLE_QUOTE + str }).Substring(0, 9);
                        }
                    }
                    else
                    {
                        resultstring = String.Format(IDS_NUMBER_CELL, new object[] { IDS_NOT_AVALAIBLE }).Substring(0, 9);
                    }

                    var streval = dispColorString + Properties.Resources.IDS_PIPE_GT + resultstring;

                    print = String.Format(IDS_TARGET_SAMPLE_CELL, new object[] { streval }).Substring(0, 24);

                    _serialPrinter.Print(print, false);
                }
            }

            _serialPrinter.SendNewLine();
        }

        /// <summary>
        /// Prints a sample block with the given evaluation for one angle: a heading, the sample
        /// name, one 24-character row per non-null item in SamplePrintItem and a blank line. Rows
        /// follow the same label and value rules as PrintTarget.
        /// </summary>
        private void PrintSample(Sample sample, GroupTrait group, Evaluation evaluation)
        {
            string angleString = string.Empty;
            angleString = group.DispString() != StringNoUV ? group.DispString() : string.Empty;
            string print = "sample:" + angleString;
            _serialPrinter.Print(print, false);

            print = (string)sample.Name;
            _serialPrinter.Print(print, false);

            // Sample items are not filtered by Id, unlike the target items on the DataTreePrint
            // path.
            foreach (var item in SamplePrintItem)
            {
                if (item != null)
                {
                    // Data-scope items take a result for the whole evaluation; other items take
                    // the result for this angle's group trait.
                    var evaluationResult = GetEvaluationResult(item, evaluation, group);
                    var valid = CheckValidIlluminanut(item);

                    string dispColorString = string.Empty;
                    switch (item)
                    {
                        case ColorListItem coloritem:
                            ColorListItem colorItem = item as ColorListItem;
                            if (ListItemSettingsViewModel.IsVisibleObservationCondition(CretaeColorListItemSetting(colorItem)))
                            {
                                string obserbertemp = (colorItem.ObservationConditionItem.Observer == ObserverEnum.Deg2) ? "2" : "10";
                                string illuminanttemp = valid ? GetIlluminantString(colorItem) : StringNoUV;
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 7) +
                                                  Properties.Resources.IDS_PIPE_GT + string.Format(Properties.Resources.IDS_OBSERVATION_CONDITION_CELL, new object[] { obserbertemp }).Substring(0, 2)
                                                  + string.Format(Properties.Resources.IDS_ILLUMINANT_CELL, new object[] { illuminanttemp }).Substring(0, 3) + Properties.Resources.IDS_PIPE_GT;
                            }
                            else
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            }
                            break;

                        case KsListItem kscoloritem:
                            KsListItem ksItem = item as KsListItem;
                            if (ListItemSettingsViewModel.IsVisibleObservationCondition(CretaeColorListItemSetting(ksItem)))
                            {
                                string obserbertemp = (ksItem.ObservationConditionItem.Observer == ObserverEnum.Deg2) ? "2" : "10";
                                string illuminanttemp = valid ? GetIlluminantString(ksItem) : StringNoUV;
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 7) +
                                                  Properties.Resources.IDS_PIPE_GT + string.Format(Properties.Resources.IDS_OBSERVATION_CONDITION_CELL, new object[] { obserbertemp }).Substring(0, 2)
                                                  + string.Format(Properties.Resources.IDS_ILLUMINANT_CELL, new object[] { illuminanttemp }).Substring(0, 3) + Properties.Resources.IDS_PIPE_GT;
                            }
                            else
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            }
                            break;

                        // Multi-condition items are handled only in sample blocks and always print
                        // both conditions, with no visibility check.
                        case MultiConditionColorListItem multiItem:
                            MultiConditionColorListItem multiConditionItem = item as MultiConditionColorListItem;
                            // Each condition gets its own observer text (Deg2 prints "2",
                            // otherwise "10") and illuminant text; an invalid item shows
                            // StringNoUV for both illuminants.
                            string primaryobserbertemp = (multiConditionItem.PrimaryObservationConditionItem.Observer == ObserverEnum.Deg2) ? "2" : "10";
                            string primaryilluminanttemp = valid ? GetmultiIlluminantString(multiConditionItem.PrimaryObservationConditionItem) : StringNoUV;
                            string secondaryobserbertemp = (multiConditionItem.SecondaryObservationConditionItem.Observer == ObserverEnum.Deg2) ? "2" : "10";
                            string secondaryilluminanttemp = valid ? GetmultiIlluminantString(multiConditionItem.SecondaryObservationConditionItem) : StringNoUV;

                            // Layout: the name cell cut to 2, a pipe, the primary observer (2) and
                            // illuminant (3), a pipe, a hyphen, then the secondary observer (2)
                            // and illuminant (3) and a closing pipe.
                            dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 2) +
                                              Properties.Resources.IDS_PIPE_GT + string.Format(Properties.Resources.IDS_OBSERVATION_CONDITION_CELL, new object[] { primaryobserbertemp }).Substring(0, 2)
                                              + string.Format(Properties.Resources.IDS_ILLUMINANT_CELL, new object[] { primaryilluminanttemp }).Substring(0, 3) + Properties.Resources.IDS_PIPE_GT + "-"
                                              + string.Format(Properties.Resources.IDS_OBSERVATION_CONDITION_CELL, new object[] { secondaryobserbertemp }).Substring(0, 2)
                                              + string.Format(Properties.Resources.IDS_ILLUMINANT_CELL, new object[] { secondaryilluminanttemp }).Substring(0, 3) + Properties.Resources.IDS_PIPE_GT;
                            break;

                        case UserEquationListItem EquationItem:

                            UserEquationListItem userEquationListItem = item as UserEquationListItem;
                            var AllUserEquations = from userEquation in _userEquationCollection.UserEquationList.Select((userEquation, index) => new { userEquation, index })
                                                   where userEquationListItem.EquationData.Name == userEquation.userEquation.Value.Name
                                                   select userEquation;

                            foreach (var g in AllUserEquations)
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_CELL, TheGlobalization.Default.T(Properties.Resources.IDS_PP_USER_EQUATION) + (g.index + 1).ToString());
                                break;
                            }

                            break;

                        case PropertyListItem propertyitem:
                            if (item.DispString() == TheGlobalization.Default.T(IDS_PP_KEY_LABEL_302))
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_SHORT_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 4);
                            }
                            else
                            {
                                dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            }
                            break;

                        default:
                            dispColorString = string.Format(Properties.Resources.IDS_ITEM_NAME_LONG_CELL, new object[] { item.DispString_SerialPrint() }).Substring(0, 14);
                            break;
                    }

                    string resultstring = string.Empty;

                    if (valid && !(evaluationResult is NoLicenseEvaluationResult) && !(evaluationResult is ErrorEvaluationResult))
                    {
                        string result = evaluationResult.ToDispObject().ToString();
                        string str = String.Format(IDS_NUMBER_CELL, new object[] { result }).Substring(0, 9);

                        if (str.Contains('∞'))
                        {
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { IDS_NOT_AVALAIBLE }).Substring(0, 9);
                        }
                        else if (Double.TryParse(str, out double value) && value < 0)
                        {
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { str }).Substring(0, 9);
                        }
                        else if (DateTime.TryParse(evaluationResult.ToDispObject().ToString(), out var dateTime))
                        {
                            resultstring = evaluationResult.ToDispObject().ToString();
                        }
                        else if (item is SignalColorListItem signalItem)
                        {
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { Properties.Resources.IDS_DOUBLE_QUOTE + (result == TheGlobalization.Default.T(IDS_PASS) ? Properties.Resources.IDS_EC_PASS : Properties.Resources.IDS_EC_FAIL) }).Substring(0, 9);
                        }
                        else
                        {
                            resultstring = String.Format(IDS_NUMBER_CELL, new object[] { Properties.Resources.IDS_DOUBLE_QUOTE + str }).Substring(0, 9);
                        }
                    }
                    else
                    {
                        resultstring = String.Format(IDS_NUMBER_CELL, new object[] { IDS_NOT_AVALAIBLE }).Substring(0, 9);
                    }

                    var streval = dispColorString + Properties.Resources.IDS_PIPE_GT + resultstring;

                    print = String.Format(IDS_TARGET_SAMPLE_CELL, new object[] { streval }).Substring(0, 24);

                    _serialPrinter.Print(print, false);
                }
            }

            _serialPrinter.SendNewLine();
        }

        /// <summary>
        /// Wraps a color item in a setting whose only observer and illuminant choices are the
        /// defaults. The setting is used only to query IsVisibleObservationCondition.
        /// </summary>
        private ColorListItemSetting CretaeColorListItemSetting(ColorListItem coloritem)
        {

            return new ColorListItemSetting(coloritem, new List<ObserverEnum>() { ObservationConditionItem.DefaultObservationConditionItem.Observer },
                                                            new List<IlluminantEnum>() { ObservationConditionItem.DefaultObservationConditionItem.Illuminant }, 0, null);

        }

        /// <summary>
        /// Same as the color item overload, for Ks items.
        /// </summary>
        private ColorListItemSetting CretaeColorListItemSetting(KsListItem ksitem)
        {

            return new ColorListItemSetting(ksitem, new List<ObserverEnum>() { ObservationConditionItem.DefaultObservationConditionItem.Observer },
                                                            new List<IlluminantEnum>() { ObservationConditionItem.DefaultObservationConditionItem.Illuminant }, 0, null);

        }

        /// <summary>
        /// Chooses how the evaluation computes an item's result. GetOrCalculateResult may return a
        /// cached result or compute one; which happens depends on the evaluation.
        /// </summary>
        private IEvaluationResult GetEvaluationResult(IListItem item, Evaluation evaluation, GroupTrait group)
        {
            IEvaluationResult evaluationResult = null;
            // Data-scope items ignore the group trait; all other scopes are evaluated per group
            // trait.
            if (item.Scope == ListItemScope.Data)
            {
                evaluationResult = evaluation.GetOrCalculateResult(item);
            }
            else
            {
                evaluationResult = evaluation.GetOrCalculateResult(group, item);
            }
            return evaluationResult;
        }

        /// <summary>
        /// Returns the label for a color item's illuminant. A built-in illuminant prints its own
        /// display string. A user illuminant prints the custom label, numbered by its position in
        /// the user list.
        /// </summary>
        private string GetIlluminantString(ColorListItem coloritem)
        {
            if (coloritem.ObservationConditionItem.Illuminant != IlluminantEnum.NONE)
            {
                return coloritem.ObservationConditionItem.Illuminant.DispString();
            }
            // Pairs each user illuminant with its list index and keeps those whose GUID matches
            // the item's user illuminant.
            var AllUserIlluminants = from illuminantData in _userIlluminantCollection.UserIlluminantList.Select((illuminantData, index) => new { illuminantData, index })
                                     where coloritem.ObservationConditionItem.UserIlluminant.GUID == illuminantData.illuminantData.GUID
                                     select illuminantData;

            foreach (var g in AllUserIlluminants)
            {
                // Only the first match is used. Index 100 prints the custom label with no number;
                // any other index prints it with the 1-based position, so index 0 gives 1.
                if (g.index == 100)
                {
                    return Properties.Resources.IDS_IL_CUSTOM;
                }
                else
                {
                    return Properties.Resources.IDS_IL_CUSTOM + (g.index + 1).ToString();
                }
            }
            // With no matching GUID, the custom label is printed without a number.
            return Properties.Resources.IDS_IL_CUSTOM;
        }

        /// <summary>
        /// Same lookup as the color item overload, reading the Ks item's observation condition.
        /// </summary>
        private string GetIlluminantString(KsListItem ksitem)
        {
            if (ksitem.ObservationConditionItem.Illuminant != IlluminantEnum.NONE)
            {
                return ksitem.ObservationConditionItem.Illuminant.DispString();
            }
         
            var AllUserIlluminants = from illuminantData in _userIlluminantCollection.UserIlluminantList.Select((illuminantData, index) => new { illuminantData, index })
                                     where ksitem.ObservationConditionItem.UserIlluminant.GUID == illuminantData.illuminantData.GUID
                                     select illuminantData;

            foreach (var g in AllUserIlluminants)
            {
                if(g.index == 100)
                {
                    return Properties.Resources.IDS_IL_CUSTOM;
                }
                else
                {
                    return Properties.Resources.IDS_IL_CUSTOM + (g.index + 1).ToString();
                }
            }
            return Properties.Resources.IDS_IL_CUSTOM;
        }

        /// <summary>
        /// Same lookup for one condition of a multi-condition item; it is called once for the
        /// primary condition and once for the secondary.
        /// </summary>
        private string GetmultiIlluminantString(ObservationConditionItem condiitem)
        {
            if (condiitem.Illuminant != IlluminantEnum.NONE)
            {
                return condiitem.Illuminant.DispString();
            }
            var AllUserIlluminants = from illuminantData in _userIlluminantCollection.UserIlluminantList.Select((illuminantData, index) => new { illuminantData, index })
                                     where condiitem.UserIlluminant.GUID == illuminantData.illuminantData.GUID
                                     select illuminantData;

            foreach (var g in AllUserIlluminants)
            {
                if(g.index == 100)
                {
                    return Properties.Resources.IDS_IL_CUSTOM;
                }
                else
                {
                    return Properties.Resources.IDS_IL_CUSTOM + (g.index + 1).ToString();
                }
            }
            return Properties.Resources.IDS_IL_CUSTOM;
        }

        /// <summary>
        /// Returns false only for a ColorListItem that has no built-in illuminant and whose user
        /// illuminant GUID is missing from the user illuminant list. Every other item, including Ks
        /// and multi-condition items, counts as valid.
        /// </summary>
        private bool CheckValidIlluminanut(IListItem sarchItem)
        {
            ColorListItem colorItem = null;
            colorItem = sarchItem as ColorListItem;
            if (colorItem != null)
            {
                if (colorItem.ObservationConditionItem.Illuminant == IlluminantEnum.NONE)
                {
                    // Any matching GUID in the list is enough; the position does not matter here.
                    if (!_userIlluminantCollection.UserIlluminantList.Any(x => x.GUID == colorItem.ObservationConditionItem.UserIlluminant.GUID))
                    
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the current properties into the device object; called before each Connect so
        /// changes made between prints take effect on the next job.
        /// </summary>
        private void SerialPortSetting()
        {
            
            _serialPrinter.BaudRate = GetBaudRateValue();
            _serialPrinter.ParityBit = ParityBit;
            _serialPrinter.DataBits = GetDataBitsValue();
            // The StopBit property is set to One here, so a value assigned earlier is replaced on
            // every print.
            StopBit = StopBits.One;
            _serialPrinter.StopBit = StopBit;
            _serialPrinter.PortName = PortName;
        }
        /// <summary>
        /// Maps the baud rate enum to bits per second. For example, Baud19200 gives 19200.
        /// </summary>
        private int GetBaudRateValue()
        {
            int value_temp;
            switch (BaudRate)
            {
                case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud1200:
                    value_temp = 1200;
                    break;
                case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud2400:
                    value_temp = 2400;
                    break;
                case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud4800:
                    value_temp = 4800;
                    break;
                case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud9600:
                    value_temp = 9600;
                    break;
                case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud19200:
                    value_temp = 19200;
                    break;
                case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud38400:
                    value_temp = 38400;
                    break;
                case InstrumentCommunicationSettingsOptionViewModel.Baudrate.Baud115200:
                    value_temp = 115200;
                    break;
                // Any enum value without a case is sent as 9600.
                default:
                    value_temp = 9600;
                    break;

            }
            return value_temp;
        }
        /// <summary>
        /// 7 stays 7; any other setting, including 5, 6 or the default 0, becomes 8.
        /// </summary>
        private int GetDataBitsValue()
        {
            return (DataBits == 7 ? 7 : 8);
        }
        /// <summary>
        /// Builds a dummy target named with the printer sample name. It has one spectrum per
        /// specular component and, for color-and-gloss or gloss-only modes, a gloss reading.
        /// </summary>
        private Target CreateDummyTarget(
            MeasuredType measuredType,
            MeasurementMode measurementMode,
            MeasurementArea measurementArea,
            UvCondition uvCondition,
            IEnumerable<SpecularComponent> specularComponents
        )
        {
            // One timestamp is shared by all spectra so they carry the same measured date.
            var measuredDate = DateTimeOffset.Now;
            // Random.Next excludes its upper bound, so the warning status is a value from 0 to 62,
            // shared by all spectra.
            var deviceWarningStatus = new Random().Next(0, 63);
            var name = Properties.Resources.IDS_PRINTER_SAMPLE_NAME;
            var measuredDataBuilder = new MeasuredDataBuilderForTest();
            var targetBuilder = new TargetBuilder(measuredDataBuilder);

            // 39 reflectance values stepping from 0.01 to 0.39 in steps of 0.01, used as the data
            // for every spectrum.
            IEnumerable<double> reflectances = Enumerable.Range(1, 39).Select(x => x / (double)100);

            foreach (var specularComponent in specularComponents)
            {
                // SCI components get geometry Geo_di8; any other component gets Geo_de8. The other
                // properties are copied from the arguments unchanged.
                measuredDataBuilder.NewSpectrum()
                    .Property(measuredType)
                    .Property(specularComponent.Value == SpecularComponentEnum.SCI ? Geometry.Geo_di8 : Geometry.Geo_de8)
                    .Property(specularComponent)
                    .Property(measurementArea)
                    .Property(uvCondition)
                    .Property(new MeasuredDate(measuredDate))
                    .Property(new DeviceWarningsStatus(deviceWarningStatus))
                    .Data(reflectances.ToList());
            }

            // The builder is cast to MeasuredDataBuilder to add a gloss value of 90 with Deg60_60
            // geometry; COLOR_ONLY-style modes skip this.
            if (measurementMode == MeasurementMode.COLOR_AND_GLOSS ||
                measurementMode == MeasurementMode.GLOSS_ONLY)
            {
                ((MeasuredDataBuilder)measuredDataBuilder).NewGloss()
                    .Value(90)
                    .Geometry(ColorGloss.GeometryEnum.Deg60_60);
            }

            // The target is built from the spectra and gloss added above, then renamed.
            var target = targetBuilder.BuildTargetForTest();

            target.Name = new DataName(name);

            return target;
        }

        /// <summary>
        /// Builds the dummy sample in the same way as CreateDummyTarget, through
        /// DummySampleBuilder. Each spectrum also gets fixed device model and serial properties.
        /// </summary>
        private Sample CreateDummySample(
            MeasuredType measuredType,
            MeasurementMode measurementMode,
            MeasurementArea measurementArea,
            UvCondition uvCondition,
            IEnumerable<SpecularComponent> specularComponents
        )
        {
            var measuredDate = DateTimeOffset.Now;
            var deviceWarningStatus = new Random().Next(0, 63);
            var name = Properties.Resources.IDS_PRINTER_SAMPLE_NAME;
            var measuredDataBuilder = new MeasuredDataBuilderForTest();
            var sampleBuilder = new DummySampleBuilder(measuredDataBuilder);

            IEnumerable<double> reflectances = Enumerable.Range(1, 39).Select(x => x / (double)100);

            foreach (var specularComponent in specularComponents)
            {
                measuredDataBuilder.NewSpectrum()
                    .Property(measuredType)
                    .Property(specularComponent.Value == SpecularComponentEnum.SCI ? Geometry.Geo_di8 : Geometry.Geo_de8)
                    .Property(specularComponent)
                    .Property(measurementArea)
                    .Property(uvCondition)
                    .Property(new MeasuredDate(measuredDate))
                    .Property(new DeviceWarningsStatus(deviceWarningStatus))
                    .Property(new DeviceModel("DummyInsrument"))
                    .Property(new DeviceSerial("99999999"))
                    .Data(reflectances.ToList());
            }

            if (measurementMode == MeasurementMode.COLOR_AND_GLOSS ||
                measurementMode == MeasurementMode.GLOSS_ONLY)
            {
                ((MeasuredDataBuilder)measuredDataBuilder).NewGloss()
               .Value(90)
               .Geometry(ColorGloss.GeometryEnum.Deg60_60);
            }

            // The sample's name is overwritten after building, so the printed name always comes
            // from the resource.
            var sample = sampleBuilder.BuildSample();

            sample.Name = new DataName(name);

            return sample;
        }
        #endregion
    }

}
