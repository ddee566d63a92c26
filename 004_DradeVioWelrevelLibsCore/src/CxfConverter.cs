/*
 * Converts a selected data tree into a CxfLit XML file and reads such files back into plain data
 * objects. Export first walks the selection to find targets whose tolerance parameters cannot be
 * carried, and counts what remains. It then writes FileInformation, an ObjectCollection of targets
 * and samples with their measured values, a ColorSpecificationCollection built from the banks
 * recorded while the objects were written, and a custom tolerance section that ties each target to
 * its tolerances and related samples. Import parses the file with XPath, reading FileInformation
 * first because the creator string decides how spectral values are scaled, then collects objects,
 * color specifications, tolerance sets and sample sets into a ReadObject. Several encodings
 * written by export, such as UV bank order and value names, are undone by matching code on import.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Export and import keep their working state in instance fields: the writer, the skip list,
    /// the recorded color specifications and the creator string. Calls on one instance therefore
    /// share that state, and values from one call can still be present in the next.
    /// </summary>
    public class CxfConverter
    {
        /// <summary>ファイル作成日時：日付フォーマット</summary>
        public const string DATE_FORMAT = "yyyy-MM-ddTHH:mm:ss.fffzzz";

        /// <summary>
        /// 演算パラメータ未設定一覧
        /// </summary>
        private Dictionary<DataGUID, string> _calcColorParametersSkipList;

        /// <summary>
        /// 演算パラメータ未設定一覧
        /// </summary>
        public Dictionary<DataGUID, string> CalcColorParametersSkipList => _calcColorParametersSkipList;

        /// <summary>
        /// CxfLitで使用する分光測色計の鏡面反射付加ジオメトリ
        /// </summary>
        private readonly Dictionary<SpecularComponentEnum, string> _specularComponentToSphereGeometry = new Dictionary<SpecularComponentEnum, string>()
        {
            { SpecularComponentEnum.SCI, "de:8°/di:d°" }, { SpecularComponentEnum.SCE, "di:8°/de:d°" }
        };

        /// <summary>
        /// 視野角
        /// </summary>
        private readonly Dictionary<GeometryEnum, string> _geometryToIlluminationAngle = new Dictionary<GeometryEnum, string>()
        {
            { GeometryEnum.Geo_ma25, "45° to normal" }, { GeometryEnum.Geo_ma45, "22.5° to normal" },
            { GeometryEnum.Geo_ma75, "6° to normal" }, { GeometryEnum.Geo_45_0, "22.5° to normal" }
        };

        /// <summary>
        /// 視野角
        /// </summary>
        private readonly Dictionary<GeometryEnum, string[]> _geometryToIlluminationAngleAspecular = new Dictionary<GeometryEnum, string[]>()
        {
            { GeometryEnum.Geo_45_m15as_DP, new string[] { "22.5° to normal", "-15° component" } },
            { GeometryEnum.Geo_45_15as_DP, new string[] { "22.5° to normal", "15° component" } },
            { GeometryEnum.Geo_45_25as_DP, new string[] { "22.5° to normal", "25° component" } },
            { GeometryEnum.Geo_45_45as_DP, new string[] { "22.5° to normal", "45° component" } },
            { GeometryEnum.Geo_45_75as_DP, new string[] { "22.5° to normal", "75° component" } },
            { GeometryEnum.Geo_45_110as_DP, new string[] { "22.5° to normal", "110° component" } },
            { GeometryEnum.Geo_45_m15as_Left, new string[] { "22.5° to normal", "-15° component" } },
            { GeometryEnum.Geo_45_15as_Left, new string[] { "22.5° to normal", "15° component" } },
            { GeometryEnum.Geo_45_25as_Left, new string[] { "22.5° to normal", "25° component" } },
            { GeometryEnum.Geo_45_45as_Left, new string[] { "22.5° to normal", "45° component" } },
            { GeometryEnum.Geo_45_75as_Left, new string[] { "22.5° to normal", "75° component" } },
            { GeometryEnum.Geo_45_110as_Left, new string[] { "22.5° to normal", "110° component" } },
            { GeometryEnum.Geo_45_m15as_Right, new string[] { "22.5° to normal", "-15° component" } },
            { GeometryEnum.Geo_45_15as_Right, new string[] { "22.5° to normal", "15° component" } },
            { GeometryEnum.Geo_45_25as_Right, new string[] { "22.5° to normal", "25° component" } },
            { GeometryEnum.Geo_45_45as_Right, new string[] { "22.5° to normal", "45° component" } },
            { GeometryEnum.Geo_45_75as_Right, new string[] { "22.5° to normal", "75° component" } },
            { GeometryEnum.Geo_45_110as_Right, new string[] { "22.5° to normal", "110° component" } }
        };

        /// <summary>
        /// 視野角 CxfLit->Welrevel
        /// </summary>
        private readonly Dictionary<ObserverEnum, string> _observerToCxfObserver = new Dictionary<ObserverEnum, string>()
        {
            { ObserverEnum.Unknown, "" }, { ObserverEnum.Deg2, "CIE 1931 standard (2 deg) observer" },
            { ObserverEnum.Deg10, "CIE 1964 supplementary (10 deg) observer" }
        };

        /// <summary>
        /// 測定タイプ：分光 CxfLit->Welrevel
        /// </summary>
        private readonly Dictionary<MeasuredTypeEnum, string> _spectrumMeasuredTypeToCxfMeasurementType = new Dictionary<MeasuredTypeEnum, string>()
        {
            { MeasuredTypeEnum.Unknown, "" }, { MeasuredTypeEnum.Reflectance, "Reflectance" },
            { MeasuredTypeEnum.Transmittance, "Transmittance" }, { MeasuredTypeEnum.PetriDish, "Reflectance" },
            { MeasuredTypeEnum.Liquid, "Transmittance" }
        };

        /// <summary>
        /// 測定タイプ：カラーバンク CxfLit->Welrevel
        /// </summary>
        private readonly Dictionary<MeasuredTypeEnum, string> _colorimetricMeasuredTypeToCxfMeasurementType = new Dictionary<MeasuredTypeEnum, string>()
        {
            { MeasuredTypeEnum.Unknown, "" }, { MeasuredTypeEnum.Reflectance, "ReflectanceColorimetric" },
            { MeasuredTypeEnum.Transmittance, "TransmittanceColorimetric" },
            { MeasuredTypeEnum.PetriDish, "ReflectanceColorimetric" }, { MeasuredTypeEnum.Liquid, "TransmittanceColorimetric" }
        };

        /// <summary>XML出力用　XmlWriter</summary>
        private XmlWriter _writer;

        /// <summary>XML出力用　XmlReader</summary>
        private XmlReader _reader;

        /// <summary>出力したスペクトラムデータ、カラーバンクデータ一覧 key:[targetID、カラースペックID] value:[バンク]</summary>
        private Dictionary<(string id, string colorSpecificateId), IBank> _colorSpecificationCollection;

        /// <summary>
        /// XMLのサフトエア情報
        /// </summary>
        private string _creator = string.Empty;

        /// <summary>
        /// 出力関連ファイルの作成
        /// </summary>
        /// <param name="selectedNode">WelrevelNode</param>
        /// <param name="filePath">保存ファイルパス</param>
        /// <param name="creatorVersion">システムバージョン</param>
        /// <returns>ture:成功、false:失敗</returns>
        public bool CreateExportFile(ReadOnlyObservableCollection<IDataTreeNode> selectedNode, string filePath, string creatorVersion)
        {
            // The steps run in a fixed order. The skip list must exist before any node is written,
            // because WriteNode and WriteTargetNode consult it. WriteObjectCollection must run
            // before WriteColorSpecificationCollection and WriteCustomResources, because it fills
            // _colorSpecificationCollection and the target and relation lists that those two read.
            try
            {
                // Rebuilds _calcColorParametersSkipList for this export and counts the evaluation
                // nodes and the unskipped targets in the selection.
                CreateSkipList(selectedNode, out int outputCount);

                // When at least one target was skipped and nothing else is left to write, the
                // method reports success without creating a file. An empty selection with no
                // skipped targets still produces a file with empty collections.
                if (_calcColorParametersSkipList.Keys.Count > 0 && outputCount == 0)
                {
                    return true;
                }

                var settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "\t"
                };
                // XmlWriter.Create replaces any existing file at filePath. The writer is kept in
                // _writer because every Write method below writes through it rather than taking it
                // as a parameter.
                _writer = XmlWriter.Create(filePath, settings);
                // The root element is in the ISO 17972-3 namespace, and ReadImportFile maps its
                // cxf prefix to this same URI for all of its standard XPath queries.
                _writer.WriteStartElement("CxfLit", "http://standards.iso.org/iso/17972/-3/ed-1");
                // Declares the xsi prefix and points schemaLocation at CxfLit.xsd; nothing in this
                // class validates the output against that schema.
                _writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                _writer.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "http://standards.iso.org/iso/17972/-3/ed-1 CxfLit.xsd");

                // CxfLit -> FileInformation
                WriteFileInformation(creatorVersion);

                // ResourceCollection wraps both ObjectCollection and ColorSpecificationCollection.
                // It is closed by the WriteEndElement below, so that the custom resources are
                // written after it rather than inside it.
                _writer.WriteStartElement("ResourceCollection");

                // CxfLit -> ResourceCollectionクラスとタグのおなじものをWriteする

                // CxfLit -> ResourceCollection -> ObjectCollection
                // CxfLit -> ResourceCollection -> ObjectCollection -> RelationList
                WriteObjectCollection(selectedNode, out var targetList, out var relationList);

                // CxfLit -> ResourceCollection -> ColorSpecificationCollection
                WriteColorSpecificationCollection(selectedNode, targetList);

                _writer.WriteEndElement();

                // CxfLit -> CustomResourcesCollection
                // CxfLit -> CustomResourcesCollection -> CustomResources -> ...
                // CxfLit -> CustomResourcesCollection -> CustomResources -> ...
                WriteCustomResources(targetList, relationList, Path.GetFileNameWithoutExtension(filePath));

                _writer.WriteEndElement();
                // Flush pushes buffered output to the file before the finally block closes the
                // writer.
                _writer.Flush();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the caller sees false; a file that was
                // started stays on disk with whatever was written before the failure.
                TheLogger.Error(ex.Message);
                return false;
            }
            finally
            {
                // The writer is closed whether the export succeeded or failed, which releases the
                // file.
                if (_writer != null)
                {
                    _writer.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Reads a CxfLit file into readObject and returns true, or logs the exception message and
        /// returns false. readObject is created before the try, so on failure the caller gets
        /// whatever lists were filled before the error, with the rest left null. FileInformation is
        /// read before the objects because IsCalcSpectrumData, used while parsing spectra, depends
        /// on the creator string stored here.
        /// </summary>
        public bool ReadImportFile(string filePath, out ReadObject readObject)
        {
            readObject = new ReadObject();
            try
            {
                var doc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                doc.XmlResolver = null;
                // Load throws on malformed XML or an unreadable path; that lands in the catch and
                // the method returns false.
                doc.Load(filePath);

                // Two managers map the two prefixes used in the XPath queries below: cxf for the
                // standard part and tole for the tolerance part written by WriteCustomResources.
                var xnm = new XmlNamespaceManager(doc.NameTable);
                xnm.AddNamespace("cxf", "http://standards.iso.org/iso/17972/-3/ed-1");
                var xnm2 = new XmlNamespaceManager(doc.NameTable);
                xnm2.AddNamespace("tole", "http://www.dradevio.com/color-light/ColorToleranceReference1.0");

                // FileInformation
                var info = GetFileInfomation(doc, xnm);
                // _creator keeps its earlier value when the file has no Creator, because
                // GetFileInfomation then leaves Creator null. A Creator element that is present
                // but empty sets it to an empty string, which turns spectral scaling off.
                if (info.Creator != null)
                {
                    _creator = info.Creator;
                }

                // RelationObject
                readObject.ObjectList = GetObjectList(doc, xnm);

                // ColorSpecificationCollection
                readObject.ColorSpecificationList = GetColorSpecificationList(doc, xnm);

                // CustomResources
                readObject.ToleranceSetList = GetToleranceSetList(doc, xnm2);
                // Both custom lists are read with the tole manager; a file without any
                // StandardCustomResources element gives two empty lists.
                readObject.SampleSetList = GetSampleSetList(doc, xnm2);
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message);
                return false;
            }
            finally
            {
                if (_reader != null)
                {
                    _reader.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// ターゲット親ノードの取得
        /// </summary>
        /// <param name="node">子ノード</param>
        /// <param name="targetNode">親ノード</param>
        /// <returns>ターゲット親ノードの存在バリデートフラグ</returns>
        private bool TryGetParentTargetNode(IDataTreeNode node, out IDataTreeNode targetNode)
        {
            // Walks up the ancestors recursively and returns the nearest one that is a target
            // node. The node itself is never tested, only its ancestors, and a chain that reaches
            // a root with no target ancestor returns false with targetNode null.
            var isExists = false;
            targetNode = null;
            if (node.HasParent)
            {
                if (node.Parent.IsTargetNode())
                {
                    targetNode = node.Parent;
                    isExists = true;
                }
                else
                {
                    return TryGetParentTargetNode(node.Parent, out targetNode);
                }
            }

            return isExists;
        }

        /// <summary>
        /// 演算パラメータ未設定判定用リスト作成
        /// </summary>
        /// <param name="selectedNode">選択ノード</param>
        /// <param name="outputCount">出力対象数</param>
        private void CreateSkipList(ReadOnlyObservableCollection<IDataTreeNode> selectedNode, out int outputCount)
        {
            // judgeSkipCompletedList records each target GUID once it has been judged. A target
            // reached both directly and through one of its evaluation nodes is therefore judged
            // and counted only once.
            outputCount = 0;
            _calcColorParametersSkipList = new Dictionary<DataGUID, string>();
            var judgeSkipCompletedList = new List<DataGUID>();

            foreach (var rootNode in selectedNode)
            {
                IsSkipNode(rootNode, true, ref judgeSkipCompletedList, ref outputCount);
            }
        }

        /// <summary>
        /// 演算パラメータ未設定ノード判定
        /// </summary>
        /// <param name="node">判定対象ノード</param>
        /// <param name="isJudgeParentNode">親ノード判定要否</param>
        /// <param name="judgeSkipCompletedList">演算パラメータ未設定判定実施完了リスト</param>
        /// <param name="outputCount">演算パラメータ設定済み出力対象数</param>
        private void IsSkipNode(IDataTreeNode node, bool isJudgeParentNode, ref List<DataGUID> judgeSkipCompletedList, ref int outputCount)
        {
            // Container nodes that are not data nodes pass the check to all their children with
            // parent judging on. Target nodes are judged together with their children. Evaluation
            // nodes count as one output each and, when asked, trigger a judgment of their nearest
            // target ancestor without its children. Other data nodes are ignored.
            if (!node.IsDataNode())
            {
                IsSkipChildrenNode(node.Children, true, ref judgeSkipCompletedList, ref outputCount);
            }
            else if (node.IsTargetNode())
            {
                IsSkipTargetNode(node, true, ref judgeSkipCompletedList, ref outputCount);
            }
            else if (node is EvaluationNode)
            {
                // Each evaluation node adds one, whether or not it has an evaluation and whether
                // or not it is later written, so outputCount counts candidates rather than objects
                // actually written.
                outputCount++;
                // isJudgeParentNode is false when this node is reached directly as a child of its
                // target, because that target was judged just before.
                if (isJudgeParentNode && TryGetParentTargetNode(node, out IDataTreeNode targetNode))
                {
                    IsSkipTargetNode(targetNode, false, ref judgeSkipCompletedList, ref outputCount);
                }
            }
        }

        /// <summary>
        /// 演算パラメータ未設定ノード判定(子ノード)
        /// </summary>
        /// <param name="children">判定対象ノード</param>
        /// <param name="isJudgeParentNode">親ノード判定要否</param>
        /// <param name="judgeSkipCompletedList">演算パラメータ未設定判定実施完了リスト</param>
        /// <param name="outputCount">演算パラメータ設定済み出力対象数</param>
        private void IsSkipChildrenNode(ReadOnlyObservableCollection<IDataTreeNode> children, bool isJudgeParentNode, ref List<DataGUID> judgeSkipCompletedList, ref int outputCount)
        {
            foreach (var child in children)
            {
                IsSkipNode(child, isJudgeParentNode, ref judgeSkipCompletedList, ref outputCount);
            }
        }

        /// <summary>
        /// 演算パラメータ未設定ノード判定(ターゲットノード)
        /// </summary>
        /// <param name="targetNode">判定対象ターゲットノード</param>
        /// <param name="isJudgrChildren">子ノードの判定要否</param>
        /// <param name="judgeSkipCompletedList">演算パラメータ未設定判定実施完了リスト</param>
        /// <param name="outputCount">演算パラメータ設定済み出力対象数</param>
        private void IsSkipTargetNode(IDataTreeNode targetNode, bool isJudgrChildren, ref List<DataGUID> judgeSkipCompletedList, ref int outputCount)
        {
            // A target already judged returns at once. The GUID is recorded before the evaluation
            // check, so a target with no evaluation is marked done without being counted, without
            // being put in the skip list, and without having its children visited.
            if (judgeSkipCompletedList.Contains(targetNode.InternalDataGUID))
            {
                return;
            }

            judgeSkipCompletedList.Add(targetNode.InternalDataGUID);

            if (!targetNode.HasEvaluation)
            {
                return;
            }

            // A skipped target goes into _calcColorParametersSkipList, keyed by its sample's
            // DataID with the sample name as value. It is not counted, and WriteNode and
            // WriteTargetNode later leave out nodes found in this list.
            if (IsSkipData(targetNode.Evaluation.Sample))
            {
                // CxfLit -> CustomResourcesCollection
                // CxfLit -> CustomResourcesCollection -> NonstandardContentExtensionが出力されない対象ノードの追跡用
                _calcColorParametersSkipList.Add(targetNode.Evaluation.Sample.DataID, (string)targetNode.Evaluation.Sample.Name);
            }
            else
            {
                outputCount++;
            }

            // Children are judged with parent judging off. Example: selecting only a target T with
            // evaluation children E1 and E2 gives T, E1 and E2 for an outputCount of 3, or 2 if T
            // is skipped. The export then goes ahead in both cases, because the count is not zero.
            if (isJudgrChildren)
            {
                IsSkipChildrenNode(targetNode.Children, false, ref judgeSkipCompletedList, ref outputCount);
            }
        }

        /// <summary>
        /// 演算パラメータ未設定データ判定
        /// </summary>
        /// <param name="sample">判定対象データ</param>
        /// <returns>判定結果(true:CxfLitに出力対象外(スキップ対象データ) false:CxfLitに出力対象)</returns>
        private bool IsSkipData(Sample sample)
        {
            // Only Target samples can be skipped. A sample already in the skip list returns false,
            // which keeps the Add in IsSkipTargetNode from meeting a duplicate key but counts that
            // second occurrence as output.
            if (!(sample is Target) || _calcColorParametersSkipList.ContainsKey(sample.DataID))
            {
                return false;
            }

            // Only the first tolerance group is examined. If Tolerances is empty, FirstOrDefault
            // returns null and reading its Tolerances throws, which CreateExportFile catches and
            // reports as false.
            foreach (var item in ((Target)sample).Tolerances.Values.FirstOrDefault().Tolerances)
            {
                if (item.Key is ColorListItem colorItem)
                {
                    var itemId = colorItem.Id;
                    switch (itemId)
                    {
                        case (int)ListItemCode.CMC_lc:
                        case (int)ListItemCode.Delta_E1994_Special:
                        case (int)ListItemCode.Delta_E00:
                            var colorCalcParam = colorItem.CalcColorParameters;
                            var colorParamC = GetCalcColorParameterValue(colorCalcParam, CalcColorParameterEnum.C);
                            var colorParamH = GetCalcColorParameterValue(colorCalcParam, CalcColorParameterEnum.H);
                            // A missing C or H parameter counts as 1, the default of
                            // GetCalcColorParameterValue. Example: C = 1 and H = 1 keeps the
                            // target, while C = 2 with H = 1 skips it. WriteNormTolerance carries
                            // only the L parameter into the file (as LRatio), so any other C or H
                            // value would not reach the output.
                            if (colorParamC != 1 || colorParamH != 1)
                            {
                                return true;
                            }

                            break;

                        default:
                            break;
                    }
                }
            }

            // Reached when no CMC_lc, Delta_E1994_Special or Delta_E00 item in the first group has
            // a C or H parameter other than 1.
            return false;
        }

        /// <summary>
        /// ファイル情報情報の書き込み
        /// </summary>
        /// <param name="creatorVersion">システムバージョン</param>
        private void WriteFileInformation(string creatorVersion)
        {
            // Creator is the fixed prefix joined directly to creatorVersion with no space.
            // IsCalcSpectrumData on import strips that exact prefix and all dots, so a version of
            // 1.2.3 is written here as Welrevel Explore1.2.3 and read back there as 123.
            _writer.WriteStartElement("FileInformation");
            _writer.WriteElementString("Creator", "Welrevel Explore" + creatorVersion);
            // CreationDate is the export time in local time with its UTC offset and milliseconds,
            // formatted by DATE_FORMAT; Description is always written empty.
            _writer.WriteElementString("CreationDate", DateTimeOffset.Now.ToString(DATE_FORMAT));
            _writer.WriteElementString("Description", string.Empty);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// CxfLit ResouseCollectionの書き込み
        /// </summary>
        /// <param name="selectedNode">ウィンドウの左1クリックのおくやつ</param>
        /// <param name="targetList">targetのリレーショナルの関連付けのリスト</param>
        /// <param name="relationList">sampleのリレーショナルの関連付けのリスト</param>
        private void WriteObjectCollection(ReadOnlyObservableCollection<IDataTreeNode> selectedNode, out List<RelationObject> targetList, out List<RelationObject> relationList)
        {
            // Starts a fresh _colorSpecificationCollection for this export; WriteSpectrumData and
            // WriteColorData add to it while the objects are written.
            _writer.WriteStartElement("ObjectCollection");
            _colorSpecificationCollection = new Dictionary<(string id, string colorSpecificateId), IBank>();
            relationList = new List<RelationObject>();
            targetList = new List<RelationObject>();
            // outputDataIdList also serves as the object counter: WriteObject reads its length
            // before adding, so ids run I0, I1, I2 in write order. outputTargetIdCollection maps
            // each written target node's GUID to its object id, so that samples can find their
            // parent's id.
            var outputDataIdList = new List<string>();
            var outputTargetIdCollection = new Dictionary<DataGUID, string>();

            foreach (var node in selectedNode)
            {
                // Every selected root goes through WriteNode, which recurses through children. The
                // lists are shared across all roots, so the repeat checks in WriteNode and
                // WriteTargetNode apply across the whole selection.
                WriteNode(node, true, ref targetList, ref relationList, ref outputDataIdList, ref outputTargetIdCollection);
            }

            _writer.WriteEndElement();
        }

        /// <summary>
        /// CxfLit ObjectCollection Rendtionの書き込み
        /// </summary>
        /// <param name="node">ウィンドウの左1クリックのおくやつ</param>
        /// <param name="isWriteParentNode">親ノードの書き込みフラグ</param>
        /// <param name="targetList">targetのリレーショナルの関連付けのリスト</param>
        /// <param name="relationList">sampleのリレーショナルの関連付けのリスト</param>
        /// <param name="outputDataIdList">CxfLitのObjectCollection Rendtion.Objectのid一覧</param>
        /// <param name="outputTargetIdCollection">親TargetノードのGUIDがキー、CxfLitのObjectCollection Rendtion.Objectのidが値ののコレクション(CxfLitのRelationObject.ParentIDを探索するための参照用)</param>
        private void WriteNode(IDataTreeNode node, bool isWriteParentNode, ref List<RelationObject> targetList, ref List<RelationObject> relationList, ref List<string> outputDataIdList, ref Dictionary<DataGUID, string> outputTargetIdCollection)
        {
            // Mirrors IsSkipNode. Containers recurse with parent writing on, targets are written
            // with their children, and evaluation nodes are written as sample objects linked to
            // their nearest target ancestor.
            if (!node.IsDataNode())
            {
                WriteChildrenNode(node.Children, true, ref targetList, ref relationList, ref outputDataIdList, ref outputTargetIdCollection);
            }
            else if (node.IsTargetNode()) // evaluate nodeの場合paren Targetノードは二つ以上は存在しえない
            {
                WriteTargetNode(node, true, ref targetList, ref relationList, ref outputDataIdList, ref outputTargetIdCollection);
            }
            else if (node is EvaluationNode)
            {
                // An evaluation node is left out when it has no evaluation, when its
                // InternalDataGUID string is already among the DataID strings that WriteObject
                // recorded, or when its GUID is a key of the skip list.
                if (!node.HasEvaluation ||
                    outputDataIdList.Contains(node.InternalDataGUID.AsString()) ||
                    _calcColorParametersSkipList.ContainsKey(node.InternalDataGUID))
                {
                    return;
                }

                var existsParentTarget = TryGetParentTargetNode(node, out var parentTargetNode);

                // サンプルが紐づくターゲットノードは該当のノードがツリー上で表示されない可能性があるので（他端末のデータが含まれたものを読み込ませた場合など）チェック対象回数を最小限にしたい
                if (isWriteParentNode && existsParentTarget)
                {
                    // Writing the parent target first, without its children, gives it an object id
                    // before this sample is written. If that target was already written or is
                    // skipped, WriteTargetNode returns without writing anything.
                    WriteTargetNode(parentTargetNode, false, ref targetList, ref relationList, ref outputDataIdList, ref outputTargetIdCollection);
                }

                // Stays empty when there is no target ancestor or when that target was not
                // written, for example because it was skipped. In that case the sample is still
                // written as an object but gets no relation.
                var parnetId = string.Empty;

                // ツリー表示／非表示に関わらず兄弟ノードにいるターゲットノードが紐づいていればターゲットにも紐づくサンプルを出力できると思うので
                if (existsParentTarget && outputTargetIdCollection.ContainsKey(parentTargetNode.InternalDataGUID))
                {
                    parnetId = outputTargetIdCollection[parentTargetNode.InternalDataGUID];
                }

                // CxfLit -> ResourceCollection -> ObjectCollection -> Object
                WriteObject(node.Evaluation.Sample, ref outputDataIdList, out var childId);

                // CxfLit ObjectCollection RelationListの書き込み
                if (!string.IsNullOrEmpty(childId) && !string.IsNullOrEmpty(parnetId))
                {
                    // childId is never empty because WriteObject always builds one, so a relation
                    // is added exactly when a parent id was found. ParentObject is the target's
                    // sample, and WriteCustomResources selects these relations by ParentId.
                    relationList.Add(new RelationObject
                    {
                        ParentId = parnetId,
                        ChildrenId = childId,
                        ParentObject = parentTargetNode.Evaluation.Sample
                    });
                }
            }
        }

        /// <summary>
        /// CxfLit ObjectCollectionの書き込み(子ノード)
        /// </summary>
        /// <param name="children">子ノードコレクション</param>
        /// <param name="isWriteParentNode">親ノードの書き込みフラグ</param>
        /// <param name="targetList">targetのリレーショナルの関連付けのリスト</param>
        /// <param name="relationList">sampleのリレーショナルの関連付けのリスト</param>
        /// <param name="outputDataIdList">CxfLitのObjectCollection Rendtion.Objectのid一覧</param>
        /// <param name="outputTargetIdCollection">親TargetノードのGUIDがキー、CxfLitのObjectCollection Rendtion.Objectのidが値ののコレクション(CxfLitのRelationObject.ParentIDを探索するための参照用)</param>
        private void WriteChildrenNode(ReadOnlyObservableCollection<IDataTreeNode> children, bool isWriteParentNode, ref List<RelationObject> targetList, ref List<RelationObject> relationList, ref List<string> outputDataIdList, ref Dictionary<DataGUID, string> outputTargetIdCollection)
        {
            foreach (var child in children)
            {
                WriteNode(child, isWriteParentNode, ref targetList, ref relationList, ref outputDataIdList, ref outputTargetIdCollection);
            }
        }

        /// <summary>
        /// CxfLit ObjectCollectionの書き込み(ターゲットノード)
        /// </summary>
        /// <param name="targetNode">ターゲットノード</param>
        /// <param name="isWriteChildren">子ノードの書き込みフラグ</param>
        /// <param name="targetList">targetのリレーショナルの関連付けのリスト</param>
        /// <param name="relationList">sampleのリレーショナルの関連付けのリスト</param>
        /// <param name="outputDataIdList">CxfLitのObjectCollection Rendtion.Objectのid一覧</param>
        /// <param name="outputTargetIdCollection">親TargetノードのGUIDがキー、CxfLitのObjectCollection Rendtion.Objectのidが値ののコレクション(CxfLitのRelationObject.ParentIDを探索するための参照用)</param>
        private void WriteTargetNode(IDataTreeNode targetNode, bool isWriteChildren, ref List<RelationObject> targetList, ref List<RelationObject> relationList, ref List<string> outputDataIdList, ref Dictionary<DataGUID, string> outputTargetIdCollection)
        {
            // Applies the same three exclusion checks as for evaluation nodes. A target that
            // already has an object returns here, which lets WriteNode call this method for each
            // of a target's samples without writing the target twice.
            if (!targetNode.HasEvaluation ||
                    outputDataIdList.Contains(targetNode.InternalDataGUID.AsString()) ||
                    _calcColorParametersSkipList.ContainsKey(targetNode.InternalDataGUID))
            {
                return;
            }

            // CxfLit -> ResourceCollection -> ObjectCollection -> Object
            WriteObject(targetNode.Evaluation.Sample, ref outputDataIdList, out var id);

            // CxfLit -> ResourceCollection -> ObjectCollection -> RelationList
            targetList.Add(new RelationObject()
            {
                ParentId = id,
                ChildrenId = string.Empty,
                ParentObject = targetNode.Evaluation.Sample
            });

            // targetList gets one entry per written target, with ParentId set to the target's own
            // object id and no child. WriteColorSpecificationCollection looks targets up by that
            // id, and WriteCustomResources writes one item per entry. The GUID-to-id map is filled
            // here so that WriteNode can resolve parnetId.
            outputTargetIdCollection.Add(targetNode.InternalDataGUID, id);
            // isWriteChildren is true when the target was reached in the tree and false when it
            // was written on behalf of one sample. In the second case its other samples are
            // written only if the walk reaches them itself.
            if (isWriteChildren)
            {
                // Children are written with parent writing off, because this target is already
                // written.
                WriteChildrenNode(targetNode.Children, false, ref targetList, ref relationList, ref outputDataIdList, ref outputTargetIdCollection);
            }
        }

        /// <summary>
        /// CxfLit ObjectCollection Rendtion.Objectの書き込み
        /// </summary>
        /// <param name="sample">サンプル情報</param>
        /// <param name="outputDataIdList">CxfLitのObjectCollection Rendtion.Objectのid一覧</param>
        /// <param name="objectId">出たCxfLitのObjectCollection Rendtion.Objectのid</param>
        private void WriteObject(Sample sample, ref List<string> outputDataIdList, out string objectId)
        {
            // The id comes from the count of objects written so far: with two objects already
            // written, this one is I2. Target samples get objecttype Target and all others Color,
            // which GetObjectList reads back as Target or Sample.
            objectId = "I" + outputDataIdList.Count.ToString();
            _writer.WriteStartElement("Object");
            _writer.WriteAttributeString("objecttype", sample is Target ? "Target" : "Color");
            _writer.WriteAttributeString("id", objectId);
            _writer.WriteAttributeString("name", (string)sample.Name);
            // externalid carries the sample's DataID, while links inside the file use the
            // I-numbered id instead.
            _writer.WriteAttributeString("externalid", sample.DataID.AsString());
            outputDataIdList.Add(sample.DataID.AsString());
            // The cast needs CreatedDate.Value to hold a DateTimeOffset. Only its DateTime part is
            // written, with no offset, in a shorter format than the file CreationDate.
            var sampleCreateDate = (DateTimeOffset)sample.CreatedDate.Value;
            _writer.WriteElementString("CreationDate", sampleCreateDate.DateTime.ToString("yyyy-MM-ddTHH:mm:ss"));

            _writer.WriteElementString("Comment", sample.AdditionalInfomation.Comment);

            // CxfLit ->  ResourceCollection -> ObjectCollection -> Object -> ColorValuesCollection
            if (sample.Data.HasSpectrumData())
            {
                // Spectra take precedence: when a sample has both spectrum and color bank data,
                // only the spectra are written. A sample with neither gets no
                // ColorValuesCollection.
                var bankList = CreateBankList(sample.Data.Spectrums, out var type);
                WriteSpectrumData(bankList, objectId, type);
            }
            else if (sample.Data.HasColorBankData())
            {
                var bankList = CreateBankList(sample.Data.Colors, out var type);
                WriteColorData(bankList, objectId, type);
            }

            _writer.WriteEndElement();
        }

        /// <summary>
        /// スペクトラムデータリストの作成
        /// </summary>
        /// <param name="banks">分光データ</param>
        /// <param name="type">バンクリストのデータタイプ</param>
        /// <returns>スペクトラムデータリスト</returns>
        private List<Spectrum> CreateBankList(SpectrumCollection banks, out ColorValuesTypeEnum type)
        {
            // Classifies the bank set from the bank count and the first bank's properties. A
            // single bank is Petridish or Liquid by its measurement type, or None otherwise.
            // Several banks are Opacity or Haze when the first bank has that backing property, or
            // SciSce, UvCut or UvAdj when the specular or UV property values differ as tested
            // below. Any other combination stays None.
            var spectrumList = new List<Spectrum>();
            type = ColorValuesTypeEnum.None;

            if (banks.Count == 1)
            {
                switch (((MeasuredType)banks[0].Properties[PropertyCode.MeasurementType]).Value)
                {
                    case MeasuredTypeEnum.PetriDish:
                        type = ColorValuesTypeEnum.Petridish;
                        break;

                    case MeasuredTypeEnum.Liquid:
                        type = ColorValuesTypeEnum.Liquid;
                        break;
                }
            }
            else if (banks.Count > 1)
            {
                if (banks[0].Properties.ContainsKey(PropertyCode.OpacityBacking))
                {
                    type = ColorValuesTypeEnum.Opacity;
                }
                else if (banks[0].Properties.ContainsKey(PropertyCode.HazeBacking))
                {
                    type = ColorValuesTypeEnum.Haze;
                }
                else if ((banks.Count == 2) && banks[0].Properties.ContainsKey(PropertyCode.SpecularComponent) &&
                         (banks[0].Properties[PropertyCode.SpecularComponent] != banks[1].Properties[PropertyCode.SpecularComponent]))
                {
                    type = ColorValuesTypeEnum.SciSce;
                }
                else if (banks.Count == 2 && banks[0].Properties.ContainsKey(PropertyCode.UVCondition) &&
                         (banks[0].Properties[PropertyCode.UVCondition] != banks[1].Properties[PropertyCode.UVCondition]))
                {
                    // For exactly two banks, SciSce is tested before UvCut, so a pair whose
                    // specular components and UV conditions both differ is classed as SciSce.
                    type = ColorValuesTypeEnum.UvCut;
                }
                else if ((banks.Count == 3) && banks[0].Properties.ContainsKey(PropertyCode.UVCondition) &&
                         (banks[0].Properties[PropertyCode.UVCondition] != banks[1].Properties[PropertyCode.UVCondition]) &&
                         (banks[1].Properties[PropertyCode.UVCondition] != banks[2].Properties[PropertyCode.UVCondition]))
                {
                    // UvAdj needs exactly three banks whose UV conditions differ from first to
                    // second and from second to third; the first and third may still match.
                    type = ColorValuesTypeEnum.UvAdj;
                }
            }

            if (type == ColorValuesTypeEnum.UvAdj)
            {
                // Spectra in a UV adj set are written in the order second, third, first: banks A,
                // B, C become B, C, A, and GetColorValuesList puts them back as A, B, C.
                spectrumList.Add(banks[1]);
                spectrumList.Add(banks[2]);
                spectrumList.Add(banks[0]);
            }
            else
            {
                // All other types, UV cut included, keep the collection order for spectra.
                foreach (Spectrum spectrum in banks)
                {
                    spectrumList.Add(spectrum);
                }
            }

            return spectrumList;
        }

        /// <summary>
        /// カラーバンクデータリストの作成
        /// </summary>
        /// <param name="banks">カラーバンクデータ</param>
        /// <param name="type">バンクリストのデータタイプ</param>
        /// <returns>スペクトラムデータリスト</returns>
        private List<ColorBank> CreateBankList(ColorBankCollection banks, out ColorValuesTypeEnum type)
        {
            // Uses the same classification as the spectrum overload; only the reordering below
            // differs.
            var colorBankList = new List<ColorBank>();
            type = ColorValuesTypeEnum.None;

            if (banks.Count == 1)
            {
                switch (((MeasuredType)banks[0].Properties[PropertyCode.MeasurementType]).Value)
                {
                    case MeasuredTypeEnum.PetriDish:
                        type = ColorValuesTypeEnum.Petridish;
                        break;

                    case MeasuredTypeEnum.Liquid:
                        type = ColorValuesTypeEnum.Liquid;
                        break;
                }
            }
            else if (banks.Count > 1)
            {
                if (banks[0].Properties.ContainsKey(PropertyCode.OpacityBacking))
                {
                    type = ColorValuesTypeEnum.Opacity;
                }
                else if (banks[0].Properties.ContainsKey(PropertyCode.HazeBacking))
                {
                    type = ColorValuesTypeEnum.Haze;
                }
                else if ((banks.Count == 2) && banks[0].Properties.ContainsKey(PropertyCode.SpecularComponent) &&
                         (banks[0].Properties[PropertyCode.SpecularComponent] != banks[1].Properties[PropertyCode.SpecularComponent]))
                {
                    type = ColorValuesTypeEnum.SciSce;
                }
                else if (banks.Count == 2 && banks[0].Properties.ContainsKey(PropertyCode.UVCondition) &&
                         (banks[0].Properties[PropertyCode.UVCondition] != banks[1].Properties[PropertyCode.UVCondition]))
                {
                    type = ColorValuesTypeEnum.UvCut;
                }
                else if ((banks.Count == 3) && banks[0].Properties.ContainsKey(PropertyCode.UVCondition) &&
                         (banks[0].Properties[PropertyCode.UVCondition] != banks[1].Properties[PropertyCode.UVCondition]) &&
                         (banks[1].Properties[PropertyCode.UVCondition] != banks[2].Properties[PropertyCode.UVCondition]))
                {
                    type = ColorValuesTypeEnum.UvAdj;
                }
            }

            // Colour banks use a different order from spectra: UV cut becomes 1, 0 and UV adj
            // becomes 2, 0, 1. Import undoes each order by the kind of data, so changing either
            // side changes which bank is restored where.
            if (type == ColorValuesTypeEnum.UvCut)
            {
                // A UV cut pair A, B is written as B, A.
                colorBankList.Add(banks[1]);
                colorBankList.Add(banks[0]);
            }
            else if (type == ColorValuesTypeEnum.UvAdj)
            {
                // A UV adj set A, B, C is written as C, A, B. The color branch of
                // GetColorValuesList takes the second, third and first written entries, which
                // restores A, B, C.
                colorBankList.Add(banks[2]);
                colorBankList.Add(banks[0]);
                colorBankList.Add(banks[1]);
            }
            else
            {
                foreach (ColorBank colorbank in banks)
                {
                    colorBankList.Add(colorbank);
                }
            }

            return colorBankList;
        }

        /// <summary>
        /// スペクトラムデータの書き込み
        /// </summary>
        private void WriteSpectrumData(List<Spectrum> spectrumList, string id, ColorValuesTypeEnum type)
        {
            // Writes one spectral values element per bank in list order. The elements are numbered
            // from 1 so that WriteColorValuesName can name the set by position.
            _writer.WriteStartElement("ColorValuesCollection");

            var count = 1;
            foreach (Spectrum spectrum in spectrumList)
            {
                var valueString = string.Empty;
                for (var i = 0; i < spectrum.Count; i++)
                {
                    if (valueString != string.Empty)
                    {
                        valueString += " ";
                    }

                    // Values are divided by 100 and joined with single spaces, so a bank holding
                    // 50 and 25 becomes 0.5 0.25. GetSpectrumData multiplies by 100 again only
                    // when IsCalcSpectrumData allows it.
                    valueString += ConvertDoubleToString(spectrum[i] / 100);
                }

                // Only Transmittance picks the transmittance element; PetriDish, Liquid and all
                // other types fall to the reflectance element. The Measurement element in the
                // color specification uses its own maps instead.
                var measurementType = ((MeasuredType)spectrum.Properties[PropertyCode.MeasurementType]).Value == MeasuredTypeEnum.Transmittance
                                         ? "NonLuminousTransmittanceSpectralValues"
                                         : "NonLuminousReflectanceSpectralValues";

                // CxfLit -> ResourceCollection -> ObjectCollection -> Object -> ColorValuesCollection -> NonLuminousReflectanceColorimetricValues, etc...
                _writer.WriteStartElement(measurementType);
                // measurementdate is written only when the bank has a MeasurementDate property;
                // otherwise GetColorValuesList reads an empty string.
                if (spectrum.Properties.TryGetValue(PropertyCode.MeasurementDate, out var date))
                {
                    _writer.WriteAttributeString("measurementdate", ((MeasuredDate)date).Value.Value.DateTime.ToString("yyyy-MM-ddTHH:mm:ss"));
                }

                _writer.WriteAttributeString("startwl", spectrum.From.DispString());

                // This must come after startwl and before WriteString, because it writes an
                // attribute on the open element.
                WriteColorValuesName(count, type);

                // Ids count every bank recorded in this export, spectra and color banks alike,
                // starting at CS001. PadLeft pads to three digits but does not cut, so the
                // thousandth id is CS1000. The (object id, CS id) key is always new, because the
                // CS part never repeats.
                var colorSpecificationId = "CS" + (_colorSpecificationCollection.Count + 1).ToString().PadLeft(3, '0');
                _colorSpecificationCollection.Add((id, colorSpecificationId), spectrum);
                _writer.WriteAttributeString("colorspecification", colorSpecificationId);

                // The value text is written as one string after all the attributes.
                _writer.WriteString(valueString);

                _writer.WriteEndElement();
                count++;
            }

            _writer.WriteEndElement();
        }

        /// <summary>
        /// カラーバンクデータの書き込み
        /// </summary>
        private void WriteColorData(List<ColorBank> colorBankList, string id, ColorValuesTypeEnum type)
        {
            // Writes one colorimetric element per bank, using only the first color value of each
            // bank. The element name and the child names follow that value's OriginalColorSpace.
            _writer.WriteStartElement("ColorValuesCollection");
            var count = 1;

            foreach (ColorBank colorBank in colorBankList)
            {
                // For an empty bank this is null, and reading OriginalColorSpace below then
                // throws.
                var xyzList = colorBank.FirstOrDefault();
                var typeString = string.Empty;

                // カラーバックデータのデータタイプ
                // CxfLit -> ResourceCollection -> ObjectCollection -> Object -> ColorValuesCollection -> NonLuminousReflectanceColorimetricValues, etc...
                var valueString = new string[] { };

                // XYZ goes to the reflectance colorimetric element and Yxy to the XYZ element;
                // GetColorSpace maps those names back to XYZ and Yxy. Any space not listed,
                // Hunter_Lab included, leaves typeString empty.
                switch (xyzList.OriginalColorSpace)
                {
                    case ColorSpaceEnum.XYZ:
                        typeString = "NonLuminousReflectanceColorimetricValues";
                        valueString = new[] { "XValue", "YValue", "ZValue" };
                        break;

                    case ColorSpaceEnum.Lab:
                        typeString = "NonLuminousColorimetricValuesCIELAB";
                        valueString = new[] { "Index1", "Index2", "Index3" };
                        break;

                    case ColorSpaceEnum.LCh:
                        typeString = "NonLuminousColorimetricValuesCIELCHuv";
                        valueString = new[] { "Index1", "Index2", "Index3" };
                        break;

                    case ColorSpaceEnum.Yxy:
                        typeString = "NonLuminousColorimetricValuesXYZ";
                        valueString = new[] { "XValue", "YValue", "ZValue" };
                        break;

                    case ColorSpaceEnum.Luv:
                        typeString = "NonLuminousColorimetricValuesCIELUV";
                        valueString = new[] { "Index1", "Index2", "Index3" };
                        break;

                    case ColorSpaceEnum.Hunter_Lab:
                        // cxflit1.0.1では「Hunter_Lab」の表現方法が定義されていないため、スキップする
                        break;
                }

                // A bank with no supported space writes nothing, takes no CS id and does not
                // advance count, so the next bank takes its position for naming. For example, if
                // the first of two banks is skipped, the second is written as position 1.
                if (!string.IsNullOrEmpty(typeString))
                {
                    _writer.WriteStartElement(typeString);
                    // The id is computed before the Add at the end of this block; nothing adds to
                    // the collection in between, so the id written here matches the key that is
                    // stored.
                    var colorSpecificationId = "CS" + (_colorSpecificationCollection.Count + 1).ToString().PadLeft(3, '0');
                    _writer.WriteAttributeString("colorspecification", colorSpecificationId);

                    WriteColorValuesName(count, type);

                    // The X, Y and Z properties of the color value go to the first, second and
                    // third child in that order, whatever the child names are.
                    for (var i = 0; i < valueString.Length; i++)
                    {
                        _writer.WriteStartElement(valueString[i]);
                        switch (i)
                        {
                            case 0:
                                _writer.WriteString(ConvertDoubleToString(xyzList.X));
                                break;

                            case 1:
                                _writer.WriteString(ConvertDoubleToString(xyzList.Y));
                                break;

                            case 2:
                                _writer.WriteString(ConvertDoubleToString(xyzList.Z));
                                break;

                            default:
                                break;
                        }

                        _writer.WriteEndElement();
                    }

                    _writer.WriteEndElement();
                    _colorSpecificationCollection.Add((id, colorSpecificationId), colorBank);
                    count++;
                }
            }

            _writer.WriteEndElement();
        }

        /// <summary>
        /// 測定方法名称の判別
        /// </summary>
        /// <param name="bankCount">バンク数</param>
        /// <param name="type">データのタイプ</param>
        private void WriteColorValuesName(int bankCount, ColorValuesTypeEnum type)
        {
            // Names a values element by its 1-based position and the set type. Position 1 is named
            // only for Petridish or Liquid. Position 2 is named for SciSce, Opacity, Haze, UvCut
            // and UvAdj, and both UV types give UV cut. Position 3 is named only for UvAdj. A UV
            // adj set is thus written as unnamed, UV cut, UV adj.
            var colorValuesName = string.Empty;
            if (bankCount == 1)
            {
                switch (type)
                {
                    case ColorValuesTypeEnum.Petridish:
                        colorValuesName = "Petri dish";
                        break;

                    case ColorValuesTypeEnum.Liquid:
                        colorValuesName = "Liquid";
                        break;
                }
            }
            else if (bankCount == 2)
            {
                switch (type)
                {
                    case ColorValuesTypeEnum.SciSce:
                        colorValuesName = "SCI / SCE";
                        break;

                    case ColorValuesTypeEnum.Opacity:
                        colorValuesName = "Opacity";
                        break;

                    case ColorValuesTypeEnum.Haze:
                        colorValuesName = "Haze";
                        break;

                    case ColorValuesTypeEnum.UvCut:
                    case ColorValuesTypeEnum.UvAdj:
                        colorValuesName = "UV cut";
                        break;
                }
            }
            else if (bankCount == 3 && type == ColorValuesTypeEnum.UvAdj)
            {
                colorValuesName = "UV adj";
            }
            else
            {
                // Other positions get no name attribute at all, which GetColorValuesType reads
                // back as None.
                return;
            }

            // At a matching position whose type is not in the switch, such as position 1 of a None
            // set, an empty name attribute is written.
            _writer.WriteAttributeString("name", colorValuesName);
        }

        /// <summary>
        /// CxfLit ColorSpecificationCollection の書き込み
        /// </summary>
        /// <param name="checkedNodeCollection">ウィンドウの左1クリックのおくやつ</param>
        /// <param name="targetList">targetのリレーショナルの関連付けのリスト</param>
        private void WriteColorSpecificationCollection(ReadOnlyObservableCollection<IDataTreeNode> checkedNodeCollection, List<RelationObject> targetList)
        {
            // Writes one ColorSpecification per entry recorded in _colorSpecificationCollection,
            // reusing the CS id that the values elements refer to.
            _writer.WriteStartElement("ColorSpecificationCollection");

            foreach (var colorSpecificateId in _colorSpecificationCollection.Keys)
            {
                var id = colorSpecificateId.id;
                var colorSpecificationId = colorSpecificateId.colorSpecificateId;
                var bank = _colorSpecificationCollection[(id, colorSpecificationId)];
                _writer.WriteStartElement("ColorSpecification");
                _writer.WriteAttributeString("id", colorSpecificationId);

                // 光源
                var illuminant = IlluminantEnum.NONE;
                // 視野角
                var observer = ObserverEnum.Unknown;

                // Color banks carry illuminant and observer on their first color value. Spectra
                // have none of their own: only a spectrum whose object id belongs to a target
                // takes them from that target's first tolerance group, from the first item with an
                // observer or illuminant set. Sample spectra keep the defaults and get no observer
                // condition.
                if (bank is ColorBank)
                {
                    var colorBankData = (ColorBank)bank;
                    illuminant = colorBankData.FirstOrDefault().Illuminant;
                    observer = colorBankData.FirstOrDefault().Observer;
                }
                else if (targetList.Any(x => x.ParentId.Equals(id)))
                {
                    var relationInfo = targetList.Where(x => x.ParentId.Equals(id)).FirstOrDefault();
                    if (relationInfo.ParentObject is Target)
                    {
                        var target = (Target)relationInfo.ParentObject;
                        var grouptrait = target.Tolerances.Keys.FirstOrDefault();
                        var items = target.Tolerances[grouptrait].Tolerances.Keys
                            .Where(x => x is ICalcColorListItem &&
                                        (((ICalcColorListItem)x).ObservationConditionItem.Observer != ObserverEnum.Unknown ||
                                         ((ICalcColorListItem)x).ObservationConditionItem.Illuminant != IlluminantEnum.NONE));
                        if (items.Any())
                        {
                            var ocItem = items.FirstOrDefault() as ICalcColorListItem;
                            illuminant = ocItem.ObservationConditionItem.Illuminant;
                            observer = ocItem.ObservationConditionItem.Observer;
                        }
                    }
                }

                // 光源：観察条件
                // CxfLit -> ResourceCollection -> ObjectCollection -> ColorSpecificationCollection -> ColorSpecification -> CIEObserverIlluminantCondition
                if (illuminant != IlluminantEnum.NONE || observer != ObserverEnum.Unknown)
                {
                    // Written when either value is set. _observerToCxfObserver has entries only
                    // for Unknown, Deg2 and Deg10, so any other observer throws
                    // KeyNotFoundException and ends the export with false. Unknown writes an empty
                    // CIEObserver.
                    _writer.WriteStartElement("CIEObserverIlluminantCondition");
                    _writer.WriteElementString("CIEStandardIlluminant", IlluminantEnumExtension.DispString(illuminant));
                    _writer.WriteElementString("CIEObserver", _observerToCxfObserver[observer]);
                    _writer.WriteEndElement();
                }

                _writer.WriteStartElement("CommonColorSpecificationData");

                if (bank is Spectrum)
                {
                    // Spectra and color banks use separate maps: a PetriDish bank becomes
                    // Reflectance as a spectrum and ReflectanceColorimetric as a color bank.
                    var property = ((Spectrum)bank).Properties[PropertyCode.MeasurementType] as MeasuredType;
                    _writer.WriteElementString("Measurement", _spectrumMeasuredTypeToCxfMeasurementType[property.Value]);
                }
                else if (bank is ColorBank)
                {
                    var property = ((ColorBank)bank).Properties[PropertyCode.MeasurementType] as MeasuredType;
                    _writer.WriteElementString("Measurement", _colorimetricMeasuredTypeToCxfMeasurementType[property.Value]);
                }

                // 視野角
                if (bank is Spectrum)
                {
                    // Spectra put Aperture inside SpectralData, while color banks put it directly
                    // under CommonColorSpecificationData. GetColorSpecificationList finds either
                    // one, because GetChildNode searches the whole subtree.
                    WriteGeometryChoiceForSpectrum((Spectrum)bank);

                    _writer.WriteStartElement("SpectralData");
                    _writer.WriteAttributeString("startwl", ((Spectrum)bank).From.DispString());
                    _writer.WriteAttributeString("increment", ((Spectrum)bank).Pitch.DispString());
                    _writer.WriteElementString("Aperture", GetPropertyDispString(bank, PropertyCode.MeasurementArea));
                    _writer.WriteEndElement();
                }
                else if (bank is ColorBank)
                {
                    WriteGeometryChoiceForColorBank((ColorBank)bank);
                    _writer.WriteElementString("Aperture", GetPropertyDispString(bank, PropertyCode.MeasurementArea));
                }

                // Instrument fields missing from the bank are written as empty elements, through
                // GetPropertyDispString.
                _writer.WriteStartElement("InstrumentInformation");
                _writer.WriteElementString("Manufacturer", GetPropertyDispString(bank, PropertyCode.DeviceManufacture));
                _writer.WriteElementString("Model", GetPropertyDispString(bank, PropertyCode.DeviceModel));
                _writer.WriteElementString("SerialNumber", GetPropertyDispString(bank, PropertyCode.DeviceSerialNo));
                _writer.WriteEndElement();

                // Closes CommonColorSpecificationData, then ColorSpecification.
                _writer.WriteEndElement();
                _writer.WriteEndElement();
            }

            _writer.WriteEndElement();
        }

        /// <summary>
        /// スペクトラムデータの視野角の書き込み
        /// </summary>
        /// <param name="bank">スペクトラムデータ</param>
        private void WriteGeometryChoiceForSpectrum(Spectrum bank)
        {
            // GeometryChoice is always written, and it stays empty when the bank has no Geometry
            // property. The specular component defaults to Unknown when the bank has none.
            _writer.WriteStartElement("GeometryChoice");

            if (!bank.Properties.ContainsKey(PropertyCode.Geometry))
            {
                _writer.WriteEndElement();
                return;
            }

            var geometry = ((Geometry)bank.Properties[PropertyCode.Geometry]).Value;
            var specularComponent = SpecularComponentEnum.Unknown;
            if (bank.Properties.TryGetValue(PropertyCode.SpecularComponent, out var key))
            {
                specularComponent = ((SpecularComponent)key).Value;
            }

            WriteGeometryChoice(geometry, specularComponent);

            _writer.WriteEndElement();
        }

        /// <summary>
        /// カラーバンクデータの視野角の書き込み
        /// </summary>
        /// <param name="bank">カラーバンクデータ</param>
        private void WriteGeometryChoiceForColorBank(ColorBank bank)
        {
            // Same steps as the spectrum version, applied to the color bank's properties.
            _writer.WriteStartElement("GeometryChoice");

            if (!bank.Properties.ContainsKey(PropertyCode.Geometry))
            {
                _writer.WriteEndElement();
                return;
            }

            var geometry = ((Geometry)bank.Properties[PropertyCode.Geometry]).Value;
            var specularComponent = SpecularComponentEnum.Unknown;
            if (bank.Properties.TryGetValue(PropertyCode.SpecularComponent, out var key))
            {
                specularComponent = ((SpecularComponent)key).Value;
            }

            WriteGeometryChoice(geometry, specularComponent);

            _writer.WriteEndElement();
        }

        /// <summary>
        /// 視野角の書き込み
        /// </summary>
        /// <param name="geometry">分光測色形ジオメトリ</param>
        /// <param name="specularComponent">鏡面反射付加ジオメトリ</param>
        private void WriteGeometryChoice(GeometryEnum geometry, SpecularComponentEnum specularComponent)
        {
            // Picks one of four forms by geometry: a fixed diffuse sphere text, a sphere text
            // chosen by specular component, a single-angle block, or a multi-angle block.
            // Geometries not listed leave GeometryChoice empty.
            switch (geometry)
            {
                case GeometryEnum.Geo_d0:
                case GeometryEnum.Geo_di0:
                case GeometryEnum.Geo_di0_de0:
                    _writer.WriteElementString("SphereGeometry", "diffuse/8°");
                    break;

                case GeometryEnum.Geo_di8:
                case GeometryEnum.Geo_de8:
                    // The text depends only on the specular component, not on which of the two
                    // geometries is set. Only SCI and SCE have entries, so a Geo_di8 or Geo_de8
                    // bank with no or another component throws KeyNotFoundException and ends the
                    // export with false.
                    _writer.WriteElementString("SphereGeometry", _specularComponentToSphereGeometry[specularComponent]);
                    break;

                case GeometryEnum.Geo_45_0:
                case GeometryEnum.Geo_ma25:
                case GeometryEnum.Geo_ma45:
                case GeometryEnum.Geo_ma75:
                    _writer.WriteStartElement("UnidirectionalAngleGeometry");
                    _writer.WriteElementString("IlluminationType", "Unknown");
                    // The illumination angle text comes from a map with entries for exactly these
                    // four geometries; the measurement angle is always 0° to normal.
                    _writer.WriteElementString("IlluminationAngle", _geometryToIlluminationAngle[geometry]);
                    _writer.WriteElementString("MeasurementAngle", "0° to normal");
                    _writer.WriteEndElement();
                    break;

                case GeometryEnum.Geo_45_m15as_DP:
                case GeometryEnum.Geo_45_15as_DP:
                case GeometryEnum.Geo_45_25as_DP:
                case GeometryEnum.Geo_45_45as_DP:
                case GeometryEnum.Geo_45_75as_DP:
                case GeometryEnum.Geo_45_110as_DP:
                case GeometryEnum.Geo_45_m15as_Left:
                case GeometryEnum.Geo_45_15as_Left:
                case GeometryEnum.Geo_45_25as_Left:
                case GeometryEnum.Geo_45_45as_Left:
                case GeometryEnum.Geo_45_75as_Left:
                case GeometryEnum.Geo_45_110as_Left:
                case GeometryEnum.Geo_45_m15as_Right:
                case GeometryEnum.Geo_45_15as_Right:
                case GeometryEnum.Geo_45_25as_Right:
                case GeometryEnum.Geo_45_45as_Right:
                case GeometryEnum.Geo_45_75as_Right:
                case GeometryEnum.Geo_45_110as_Right:
                    // The DP, Left and Right variants share the same angle texts, so the file does
                    // not tell them apart. GetGeometryChoice on import reaches IlluminationAngle
                    // and AspecularAngle through the AspecularPlane element by its recursive
                    // search.
                    _writer.WriteStartElement("MultiAngleGeometry");
                    _writer.WriteStartElement("AspecularPlane");
                    _writer.WriteElementString("IlluminationAngle", _geometryToIlluminationAngleAspecular[geometry][0]);
                    _writer.WriteElementString("AspecularAngle", _geometryToIlluminationAngleAspecular[geometry][1]);
                    _writer.WriteEndElement();
                    _writer.WriteEndElement();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// カスタムリソースの書き込み
        /// </summary>
        /// <param name="targetList">ターゲットリスト</param>
        /// <param name="relationList">サンプルリスト</param>
        /// <param name="fileName">ファイル名</param>
        private void WriteCustomResources(List<RelationObject> targetList, List<RelationObject> relationList, string fileName)
        {
            // Writes the tolerance part in a separate namespace. Each written target gets one
            // NonstandardContentItem, holding one extension with tolerances per color
            // specification of that target and a list of the related sample object ids. The
            // StandardCustomResources element is named after the export file, without its
            // extension.
            _writer.WriteStartElement("CustomResourcesCollection");
            _writer.WriteStartElement("tole", "StandardCustomResources", "http://www.dradevio.com/color-light/ColorToleranceReference1.0");
            _writer.WriteAttributeString("name", fileName);
            foreach (var targetObject in targetList)
            {
                // ######StandardCustomResources　要素######
                _writer.WriteStartElement("tole", "NonstandardContentItem", null); // 非標準データ項目
                // externalid here is the target's object id, such as I0, not its DataID. Import
                // stores it as StandardRef, where it matches ResourcsObject.Id.
                _writer.WriteAttributeString("name", (string)targetObject.ParentObject.Name);
                _writer.WriteAttributeString("externalid", targetObject.ParentId);

                // ######Non standard extension　要素######
                foreach (var item in _colorSpecificationCollection.Where(x => x.Key.id == targetObject.ParentId))
                {
                    _writer.WriteStartElement("tole", "NonStandardContentItemExtension", null); // 非標準データ項目拡張要素
                    // Every CS id recorded under this target's object id gets its own extension,
                    // so a target written with two banks gets two.
                    _writer.WriteAttributeString("colorspecification", item.Key.colorSpecificateId);

                    // The tolerance is chosen by where the bank sits in target.Data.Banks, found
                    // by Equals, and not by its position in the written order.
                    var tol = GetBankTolerance((Target)targetObject.ParentObject, item.Value);
                    WriteCIELabTolerances(tol);

                    _writer.WriteEndElement();
                }

                // CxfLitに書いているターゲットに紐づくサンプルごとの標準化合否データを持つ、CxfLitに値がないデータはスキップされているサンプル
                if (relationList.Count > 0)
                {
                    // Written only when the export has any relation at all. In that case every
                    // target gets this element, and it stays empty when no relation has that
                    // target's id as parent.
                    _writer.WriteStartElement("tole", "StandardContentExtension", null); // 標準データと対照データのリスト
                    foreach (var item in relationList.Where(x => x.ParentId == targetObject.ParentId))
                    {
                        _writer.WriteStartElement("tole", "SampleSetItem", null); // 比較用データ集合
                        // This is the sample's object id, as written on its Object element.
                        _writer.WriteAttributeString("id", item.ChildrenId);
                        _writer.WriteEndElement();
                    }

                    _writer.WriteEndElement();
                }

                _writer.WriteEndElement();
            }
        }

        /// <summary>
        /// ターゲットバンクの検索
        /// </summary>
        /// <param name="target">ターゲット</param>
        /// <param name="bank">ターゲットバンク</param>
        /// <returns>許容幅</returns>
        private BankTolerance GetBankTolerance(Target target, IBank bank)
        {
            // Finds the bank's index in target.Data.Banks by Equals, falling back to 0 when
            // nothing matches, then returns the entry at that position in the enumeration order of
            // target.Tolerances. Example: a bank at index 1 gets the second tolerance entry; when
            // there are fewer entries than that, null is returned.
            BankTolerance tol = null;
            var bankIndex = 0;
            for (var i = 0; i < target.Data.Banks.Count; i++)
            {
                if (target.Data.Banks[i].Equals(bank))
                {
                    bankIndex = i;
                    break;
                }
            }

            var index = 0;
            foreach (var item in target.Tolerances)
            {
                if (index == bankIndex)
                {
                    tol = item.Value;
                    break;
                }

                index++;
            }

            return tol;
        }

        /// <summary>
        /// L*a*b*単位の許容域の書き込み
        /// </summary>
        /// <param name="bankTolerance">L*a*b*モード時の許容幅で「ΔL*」、「Δa*」、「Δb*」1-許容幅と「ΔC*ab」、「ΔH*ab」○無条件 、×、○条件付き、×条件付き、「ΔC*uv」、「WID*」の1-検索条件等</param>
        private void WriteCIELabTolerances(BankTolerance bankTolerance)
        {
            // Maps each color list item to a tolerance element. Delta_E1976, Diff_Lab_DL,
            // Diff_Lab_Da, Diff_Lab_Db and Diff_LCh_C write a maximum and a minimum. CMC_lc,
            // Delta_E94, Delta_E00 and Delta_E1994_Special write a single distance. Other codes
            // are left out, and a set where nothing matches still leaves an empty
            // LabValueTolerances, which GetToleranceSetList drops on import because it has no
            // children.
            _writer.WriteStartElement("tole", "LabValueTolerances", null);
            foreach (var item in bankTolerance.Tolerances)
            {
                if (item.Key is ColorListItem)
                {
                    var colorItem = ((ColorListItem)item.Key).Id;
                    switch (colorItem)
                    {
                        case (int)ListItemCode.Delta_E1976:
                            WriteUpperLowerTolerance("DeltaEabTolerance", (UpperLowerTolerance)item.Value);
                            break;

                        case (int)ListItemCode.Diff_Lab_DL:
                            WriteUpperLowerTolerance("DeltaLTolerance", (UpperLowerTolerance)item.Value);
                            break;

                        case (int)ListItemCode.Diff_Lab_Da:
                            WriteUpperLowerTolerance("DeltaaTolerance", (UpperLowerTolerance)item.Value);
                            break;

                        case (int)ListItemCode.Diff_Lab_Db:
                            WriteUpperLowerTolerance("DeltabTolerance", (UpperLowerTolerance)item.Value);
                            break;

                        case (int)ListItemCode.Diff_LCh_C:
                            WriteUpperLowerTolerance("DeltaCTolerance", (UpperLowerTolerance)item.Value);
                            break;

                        case (int)ListItemCode.CMC_lc:
                            // The element names come from this switch as written; import stores
                            // the local element name in ColorItem, so these names are what an
                            // imported set carries.
                            WriteNormTolerance("DeltaCabTolerance", (NormTolerance)item.Value, ((ColorListItem)item.Key).CalcColorParameters);
                            break;

                        case (int)ListItemCode.Delta_E94:
                            WriteNormTolerance("DeltaHabTolerance", (NormTolerance)item.Value, ((ColorListItem)item.Key).CalcColorParameters);
                            break;

                        case (int)ListItemCode.Delta_E00:
                            WriteNormTolerance("DeltaCuvTolerance", (NormTolerance)item.Value, ((ColorListItem)item.Key).CalcColorParameters);
                            break;

                        case (int)ListItemCode.Delta_E1994_Special:
                            WriteNormTolerance("DeltaTotalTolerance", (NormTolerance)item.Value, ((ColorListItem)item.Key).CalcColorParameters);
                            break;

                        default:
                            break;
                    }
                }
            }

            _writer.WriteEndElement();
        }

        /// <summary>
        /// 標準単位の許容域の書き込み
        /// </summary>
        /// <param name="itemCode">項目コード</param>
        /// <param name="tolerance">許容幅</param>
        private void WriteUpperLowerTolerance(string itemCode, UpperLowerTolerance tolerance)
        {
            // Upper goes to MaximumValue and Lower to MinimumValue. GetToleranceSetList treats any
            // element with both of these children as this form.
            _writer.WriteStartElement("tole", itemCode, null);
            _writer.WriteStartElement("tole", "MaximumValue", null);
            _writer.WriteString(ConvertDoubleToString(tolerance.Upper.Value));
            _writer.WriteEndElement();
            _writer.WriteStartElement("tole", "MinimumValue", null);
            _writer.WriteString(ConvertDoubleToString(tolerance.Lower.Value));
            _writer.WriteEndElement();
            _writer.WriteEndElement();
        }

        /// <summary>
        /// ユークリッド表示タイプの許容域の書き込み
        /// </summary>
        /// <param name="itemCode">項目コード</param>
        /// <param name="tolerance">許容幅</param>
        /// <param name="calcColorParameters">演算パラメータ</param>
        private void WriteNormTolerance(string itemCode, NormTolerance tolerance, CalcColorParameterCollection calcColorParameters)
        {
            // Writes the distance as the element text. LRatio is added only when parameters exist,
            // and it holds the L parameter, or 1 when L is not set. Import reads a missing LRatio
            // as null.
            _writer.WriteStartElement("tole", itemCode, null);
            if (calcColorParameters != null)
            {
                var luminanceFactor = GetCalcColorParameterValue(calcColorParameters, CalcColorParameterEnum.L);
                _writer.WriteAttributeString("LRatio", ConvertDoubleToString(luminanceFactor));
            }

            _writer.WriteString(ConvertDoubleToString(tolerance.Distance.Value));
            _writer.WriteEndElement();
        }

        /// <summary>
        /// 演算パラメータの取得
        /// </summary>
        /// <param name="calcColorParameters">演算パラメータコレクション</param>
        /// <param name="parameter">演算パラメータ</param>
        /// <returns></returns>
        private double GetCalcColorParameterValue(CalcColorParameterCollection calcColorParameters, CalcColorParameterEnum parameter)
        {
            // Returns the first parameter of the requested kind, or 1 when none is present.
            // Example: a collection holding only L = 2 gives 2 for L and 1 for C and H.
            var paramValue = 1d;
            var paramList = calcColorParameters.Where(x => x.CalcColorParameterEnum == parameter);
            if (paramList.Any())
            {
                paramValue = paramList.FirstOrDefault().Value;
            }

            return paramValue;
        }

        /// <summary>
        /// 値の取得
        /// </summary>
        /// <param name="bank">バンク</param>
        /// <param name="pCode">プロパティ</param>
        /// <returns>プロパティの値</returns>
        private string GetPropertyDispString(IBank bank, PropertyCode pCode)
        {
            // Returns the property's display string for a Spectrum or ColorBank that has the
            // property, and an empty string otherwise, including for any other bank type.
            if (bank is Spectrum)
            {
                var bankData = (Spectrum)bank;
                if (bankData.Properties.ContainsKey(pCode))
                {
                    return bankData.Properties[pCode].DispString;
                }
            }
            else if (bank is ColorBank)
            {
                var bankData = (ColorBank)bank;
                if (bankData.Properties.ContainsKey(pCode))
                {
                    return bankData.Properties[pCode].DispString;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// FileInformation の取得
        /// </summary>
        /// <param name="manager">XMLドキュメント</param>
        /// <returns>FileInformationの値</returns>
        private FileInfomation GetFileInfomation(XmlDocument xmlDoc, XmlNamespaceManager manager)
        {
            // A file without FileInformation, or without one of its children, leaves those fields
            // null; children that are present but empty give empty strings. Children are matched
            // by local name, so prefixed forms also match.
            var info = new FileInfomation();
            var fileInformation = xmlDoc.SelectSingleNode("/cxf:CxfLit/cxf:FileInformation", manager);
            if (fileInformation == null)
            {
                return info;
            }

            foreach (XmlNode node in fileInformation.ChildNodes)
            {
                switch (GetNodeName(node.Name))
                {
                    case "Creator":
                        info.Creator = GetInnerText(node);
                        break;

                    case "CreationDate":
                        info.CreationDate = GetInnerText(node);
                        break;

                    case "Description":
                        info.Description = GetInnerText(node);
                        break;

                    default:
                        break;
                }
            }

            return info;
        }

        /// <summary>
        /// ObjectCollection Rendtion.Objectの読み込み
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="manager">XMLドキュメント</param>
        /// <returns></returns>
        private List<ResourcsObject> GetObjectList(XmlDocument xmlDoc, XmlNamespaceManager manager)
        {
            var objectList = new List<ResourcsObject>();
            // Objects are read both directly under ObjectCollection, where export writes them, and
            // under a Rendition element.
            var list = xmlDoc.SelectNodes("/cxf:CxfLit/cxf:ResourceCollection/cxf:ObjectCollection/cxf:Object | /cxf:CxfLit/cxf:ResourceCollection/cxf:ObjectCollection/cxf:Rendition/cxf:Object", manager);
            foreach (XmlNode node in list)
            {
                var objectData = new ResourcsObject();
                // Only an objecttype of exactly Target gives Target; Color, any other value or a
                // missing attribute gives Sample.
                objectData.ObjectType = GetInnerText(node.Attributes["objecttype"]) == "Target" ? TargetSampleEnum.Target : TargetSampleEnum.Sample;
                objectData.Id = GetInnerText(node.Attributes["id"]);
                var name = GetInnerText(node.Attributes["name"]);
                // Names longer than 64 characters are cut to 64, and comments below to 256;
                // shorter text is kept whole.
                if (name.Length > 64)
                {
                    name = name.Substring(0, 64);
                }

                objectData.Name = name;

                // Children are matched by local name and unknown ones are ignored; an object with
                // no ColorValuesCollection keeps ColorValuesList null.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    switch (GetNodeName(childNode.Name))
                    {
                        case "CreationDate":
                            objectData.CreationDate = GetInnerText(childNode);
                            break;

                        case "Comment":
                            var comment = GetInnerText(childNode);
                            if (comment.Length > 256)
                            {
                                comment = comment.Substring(0, 256);
                            }

                            objectData.Comment = comment;
                            break;

                        case "ColorValuesCollection":
                            objectData.ColorValuesList = GetColorValuesList(childNode);
                            break;
                    }
                }

                objectList.Add(objectData);
            }

            return objectList;
        }

        /// <summary>
        /// ColorValuesCollectionの読み込み
        /// </summary>
        /// <param name="node">ColorValuesCollection</param>
        /// <returns>スペクトラムデータリスト、カラーデータリスト</returns>
        private List<ColorValues> GetColorValuesList(XmlNode node)
        {
            // Reads each values element that IsLoadData accepts, in document order, and ignores
            // other children. Missing colorspecification, startwl or measurementdate attributes
            // give empty strings.
            var valuesList = new List<ColorValues>();
            var type = ColorValuesTypeEnum.None;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                var nodeName = GetNodeName(childNode.Name);
                if (IsLoadData(nodeName))
                {
                    var colorValues = new ColorValues();
                    colorValues.ColorSpecificationId = GetInnerText(childNode.Attributes["colorspecification"]);
                    colorValues.StartWL = GetInnerText(childNode.Attributes["startwl"]);
                    colorValues.MeasureDate = GetInnerText(childNode.Attributes["measurementdate"]);
                    // Spectral elements take their numbers from their text. Colorimetric elements
                    // take them from their child elements, with the color space taken from the
                    // element name.
                    if (nodeName == "NonLuminousReflectanceSpectralValues" || nodeName == "NonLuminousTransmittanceSpectralValues")
                    {
                        colorValues.Data = GetSpectrumData(GetInnerText(childNode));
                        colorValues.SpecColor = SpecColorEnum.Spec;
                    }
                    else
                    {
                        colorValues.Data = GetColorData(childNode);
                        colorValues.ColorSpace = GetColorSpace(childNode);
                        colorValues.SpecColor = SpecColorEnum.Color;
                    }

                    // type ends as the type of the last loaded element, and that decides the
                    // reordering after the loop.
                    type = GetColorValuesType(childNode);
                    colorValues.Type = type;

                    // UvAdjが判別できないため
                    if (valuesList.Count > 0 && colorValues.Type != ColorValuesTypeEnum.None)
                    {
                        // Only the first entry is retyped. Example for a UV adj set named unnamed,
                        // UV cut, UV adj: entry 0 becomes UvCut and then UvAdj, entry 1 stays
                        // UvCut, entry 2 is UvAdj, and type ends as UvAdj.
                        valuesList[0].Type = colorValues.Type;
                        if (colorValues.Type == ColorValuesTypeEnum.UvAdj)
                        {
                            valuesList[0].Type = ColorValuesTypeEnum.UvAdj;
                        }
                    }

                    valuesList.Add(colorValues);
                }
            }

            // Spectra and color banks are told apart by the SpecColor of the first entry.
            if (type == ColorValuesTypeEnum.UvAdj)
            {
                // This reordering has to stay in step with the export order. Export writes UV adj
                // spectra as banks 1, 2, 0, UV adj colour banks as 2, 0, 1 and UV cut colour banks
                // as 1, 0.
                return valuesList[0].SpecColor == SpecColorEnum.Spec
                    ? new List<ColorValues>() { valuesList[2], valuesList[0], valuesList[1] }
                    : new List<ColorValues>() { valuesList[1], valuesList[2], valuesList[0] };
            }
            else if (type == ColorValuesTypeEnum.UvCut && valuesList[0].SpecColor == SpecColorEnum.Color)
            {
                return new List<ColorValues>() { valuesList[1], valuesList[0] };
            }
            else
            {
                // All other sets keep file order, UV cut spectra included, because export writes
                // those unchanged.
                return valuesList;
            }
        }

        /// <summary>
        /// データの読み込み判定
        /// </summary>
        /// <param name="name">CxfLit要素名</param>
        /// <returns>true:読み込む false：読み込まない</returns>
        private bool IsLoadData(string name)
        {
            // Compares the local element name, case-sensitively, against the two spectral names
            // and six colorimetric names listed here; anything else is not loaded.
            var ret = false;
            var loadDataList = new[] { "NonLuminousReflectanceSpectralValues", "NonLuminousTransmittanceSpectralValues", "NonLuminousReflectanceColorimetricValues", "NonLuminousColorimetricValuesCIELAB", "NonLuminousTransmittanceColorimetricValues", "NonLuminousColorimetricValuesXYZ", "NonLuminousColorimetricValuesCIELUV", "NonLuminousColorimetricValuesCIELCHuv" };
            foreach (var dataName in loadDataList)
            {
                if (dataName == name)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// スペクトラムデータの取得
        /// </summary>
        /// <param name="readerValue">読み込んだ値</param>
        /// <returns>スペクトラムデータの値のリスト</returns>
        private double[] GetSpectrumData(string readerValue)
        {
            // Splits on single spaces after trimming both ends. Two spaces in a row or another
            // separator yield a piece that double.Parse rejects, which fails the whole read.
            // Example: the text 0.5 0.25 gives 50 and 25 when IsCalcSpectrumData is true, and 0.5
            // and 0.25 otherwise.
            var splitString = readerValue.Trim().Split(' ');
            var value = new double[splitString.Length];
            for (var i = 0; i < splitString.Length; i++)
            {
                var val = ConvertStringToDouble(splitString[i]);
                if (IsCalcSpectrumData())
                {
                    value[i] = val * 100;
                }
                else
                {
                    value[i] = val;
                }
            }

            return value;
        }

        /// <summary>
        /// 0-1の表現になっているスペクトラムの値を計算するか判定
        /// </summary>
        /// <returns>計算する場合はtrue</returns>
        private bool IsCalcSpectrumData()
        {
            // Decides whether spectral values in the file are fractions to be scaled by 100. No
            // creator means no scaling. Otherwise the Welrevel Explore prefix and all dots are
            // removed and the rest is parsed as an integer: a value below the threshold in the
            // code means no scaling, and a value at or above it, or text that does not parse,
            // means scaling. Example: Welrevel Explore1.2.0 gives 120, which is below, so the
            // values are kept as they are.
            if (string.IsNullOrEmpty(_creator))
            {
                return false;
            }

            if (int.TryParse(_creator.Replace("Welrevel Explore", "").Replace(".", ""), out var val) && val < 1207013)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 測定タイプの取得
        /// </summary>
        /// <param name="node">CxfLitのノード</param>
        /// <returns>測定タイプ</returns>
        private ColorValuesTypeEnum GetColorValuesType(XmlNode node)
        {
            // Reverses WriteColorValuesName. A missing or empty name, or any other text, gives
            // None, and case and spacing must match exactly.
            var type = ColorValuesTypeEnum.None;
            var name = GetInnerText(node.Attributes["name"]);

            if (name != null)
            {
                switch (name)
                {
                    case "Opacity":
                        type = ColorValuesTypeEnum.Opacity;
                        break;

                    case "UV cut":
                        type = ColorValuesTypeEnum.UvCut;
                        break;

                    case "SCI / SCE":
                        type = ColorValuesTypeEnum.SciSce;
                        break;

                    case "Haze":
                        type = ColorValuesTypeEnum.Haze;
                        break;

                    case "UV adj":
                        type = ColorValuesTypeEnum.UvAdj;
                        break;

                    case "Petri dish":
                        type = ColorValuesTypeEnum.Petridish;
                        break;

                    case "Liquid":
                        type = ColorValuesTypeEnum.Liquid;
                        break;
                }
            }

            return type;
        }

        /// <summary>
        /// カラーデータの取得
        /// </summary>
        /// <param name="node">CxfLitのノード</param>
        /// <returns>カラーデータの値</returns>
        private double[] GetColorData(XmlNode node)
        {
            // Takes the text of every child node in order. Any extra child is parsed too, and an
            // empty child makes double.Parse throw.
            var value = new double[node.ChildNodes.Count];
            for (var i = 0; i < node.ChildNodes.Count; i++)
            {
                value[i] = ConvertStringToDouble(GetInnerText(node.ChildNodes[i]));
            }

            return value;
        }

        /// <summary>
        /// カラースペースの取得
        /// </summary>
        /// <param name="node">CxfLitのノード</param>
        /// <returns>カラースペース</returns>
        private ColorSpaceEnum GetColorSpace(XmlNode node)
        {
            // Inverse of the element naming in WriteColorData.
            // NonLuminousTransmittanceColorimetricValues also maps to LCh, and any unlisted name
            // leaves the Lab default.
            var colorSpace = ColorSpaceEnum.Lab;
            switch (GetNodeName(node.Name))
            {
                case "NonLuminousReflectanceColorimetricValues":
                    colorSpace = ColorSpaceEnum.XYZ;
                    break;

                case "NonLuminousColorimetricValuesCIELAB":
                    colorSpace = ColorSpaceEnum.Lab;
                    break;

                case "NonLuminousTransmittanceColorimetricValues":
                case "NonLuminousColorimetricValuesCIELCHuv":
                    colorSpace = ColorSpaceEnum.LCh;
                    break;

                case "NonLuminousColorimetricValuesXYZ":
                    colorSpace = ColorSpaceEnum.Yxy;
                    break;

                case "NonLuminousColorimetricValuesCIELUV":
                    colorSpace = ColorSpaceEnum.Luv;
                    break;

                default:
                    break;
            }

            return colorSpace;
        }

        /// <summary>
        /// ColorSpecificationCollectionの読み込み
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="manager">XMLドキュメント</param>
        /// <returns></returns>
        private List<ColorSpecification> GetColorSpecificationList(XmlDocument xmlDoc, XmlNamespaceManager manager)
        {
            // Specifications are read both under ResourceCollection, where export writes them, and
            // under ObjectCollection. Each field comes from the first element of that name
            // anywhere inside the specification, and is empty when absent.
            var specificationList = new List<ColorSpecification>();
            var list = xmlDoc.SelectNodes("/cxf:CxfLit/cxf:ResourceCollection/cxf:ColorSpecificationCollection/cxf:ColorSpecification | /cxf:CxfLit/cxf:ResourceCollection/cxf:ObjectCollection/cxf:ColorSpecificationCollection/cxf:ColorSpecification", manager);
            foreach (XmlNode node in list)
            {
                var data = new ColorSpecification();
                data.Id = GetInnerText(node.Attributes["id"]);
                data.Illuminant = GetInnerText(GetChildNode(node, "CIEStandardIlluminant"));
                data.Observer = GetInnerText(GetChildNode(node, "CIEObserver"));
                data.MeasurementType = GetInnerText(GetChildNode(node, "Measurement"));
                // GeometryChoice stays null when the element is absent, and StartWL and Increment
                // stay null unless a SpectralData element exists.
                var geometryChoice = GetChildNode(node, "GeometryChoice");
                if (geometryChoice != null)
                {
                    data.GeometryChoice = GetGeometryChoice(geometryChoice);
                }

                var spectralData = GetChildNode(node, "SpectralData");
                if (spectralData != null)
                {
                    data.StartWL = GetInnerText(spectralData.Attributes["startwl"]);
                    data.Increment = GetInnerText(spectralData.Attributes["increment"]);
                }

                data.Aperture = GetInnerText(GetChildNode(node, "Aperture"));
                data.Manufacturer = GetInnerText(GetChildNode(node, "Manufacturer"));
                data.Model = GetInnerText(GetChildNode(node, "Model"));
                data.SerialNumber = GetInnerText(GetChildNode(node, "SerialNumber"));
                specificationList.Add(data);
            }

            return specificationList;
        }

        /// <summary>
        /// Starts from None with empty strings and lets each recognized child set the type; with
        /// several children, the last one wins. Only the texts that belong to the chosen form are
        /// filled, so a SphereGeometry, for example, leaves the angle fields empty.
        /// </summary>
        private GeometryChoice GetGeometryChoice(XmlNode node)
        {
            var data = new GeometryChoice();
            data.Type = GeometryChoiceTypeEnum.None;
            data.IlluminationAngle = string.Empty;
            data.SphereGeometry = string.Empty;
            data.Aspecular = string.Empty;
            data.MeasurementAngle = string.Empty;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                switch (GetNodeName(childNode.Name))
                {
                    case "SphereGeometry":
                        data.Type = GeometryChoiceTypeEnum.SphereGeometry;
                        data.SphereGeometry = GetInnerText(childNode);
                        break;

                    case "UnidirectionalAngleGeometry":
                        data.Type = GeometryChoiceTypeEnum.SingleAngle;
                        // GetChildNode searches the whole child, so these texts are found at any
                        // depth below it.
                        data.IlluminationAngle = GetInnerText(GetChildNode(childNode, "IlluminationAngle"));
                        data.MeasurementAngle = GetInnerText(GetChildNode(childNode, "MeasurementAngle"));
                        break;

                    case "MultiAngleGeometry":
                        data.Type = GeometryChoiceTypeEnum.MultiAngle;
                        data.IlluminationAngle = GetInnerText(GetChildNode(childNode, "IlluminationAngle"));
                        data.Aspecular = GetInnerText(GetChildNode(childNode, "AspecularAngle"));
                        break;

                    // OtherGeometryChoice sets Unknown and reads no texts.
                    case "OtherGeometryChoice":
                        data.Type = GeometryChoiceTypeEnum.Unknown;
                        break;
                }
            }

            return data;
        }

        /// <summary>
        /// Builds one ToleranceSet for each NonStandardContentItemExtension found under each child
        /// of each StandardCustomResources. Each extension is paired with that child, so the
        /// child's externalid becomes StandardRef. Sets whose LabValueTolerances is missing or
        /// empty are dropped.
        /// </summary>
        private List<ToleranceSet> GetToleranceSetList(XmlDocument xmlDoc, XmlNamespaceManager manager)
        {
            var toleranceList = new List<ToleranceSet>();
            var items = xmlDoc.SelectNodes("//tole:StandardCustomResources", manager);
            foreach (XmlNode item in items)
            {
                // descendant-or-self with local-name() finds extensions at any depth and in any
                // namespace, including a child that is itself the extension.
                foreach (var (node, childNode) in item.ChildNodes.Cast<XmlNode>()
                    .SelectMany(n => n.SelectNodes("descendant-or-self::*[local-name()='NonStandardContentItemExtension']").Cast<XmlNode>(), (n, c) => (n, c)))
                {
                    var data = new ToleranceSet();
                    // Each extension found under a child of StandardCustomResources yields its own
                    // set. externalid is read from that child.
                    if (childNode != null)
                    {
                        data.ColorSpecificationId = GetInnerText(childNode.Attributes["colorspecification"]);
                        data.StandardRef = GetInnerText(node.Attributes["externalid"]);
                        var labValTolNode = GetChildNode(childNode, "LabValueTolerances");
                        if (labValTolNode != null && labValTolNode.ChildNodes.Count > 0)
                        {
                            data.UpperLowerToleranceList = new List<UpperLowerTolerances>();
                            data.NormTolerancesList = new List<NormTolerances>();
                            foreach (XmlNode tolNode in labValTolNode.ChildNodes)
                            {
                                // minVal holds the MaximumValue node and maxVal the MinimumValue
                                // node. The assignments below follow the element names, so Max
                                // comes from MaximumValue and Min from MinimumValue.
                                var minVal = GetChildNode(tolNode, "MaximumValue");
                                var maxVal = GetChildNode(tolNode, "MinimumValue");
                                // An element with both bounds is read as upper and lower; anything
                                // else is read as a single distance from its whole text. Example:
                                // a DeltaLTolerance with maximum 1.5 and minimum -1.5 gives
                                // ColorItem DeltaLTolerance, Max 1.5 and Min -1.5.
                                if (minVal != null && maxVal != null)
                                {
                                    var tolerances = new UpperLowerTolerances();
                                    tolerances.ColorItem = GetNodeName(tolNode.Name);
                                    tolerances.Max = ConvertStringToDouble(GetInnerText(minVal));
                                    tolerances.Min = ConvertStringToDouble(GetInnerText(maxVal));
                                    data.UpperLowerToleranceList.Add(tolerances);
                                }
                                else
                                {
                                    var tolerances = new NormTolerances();
                                    tolerances.ColorItem = GetNodeName(tolNode.Name);
                                    tolerances.Value = ConvertStringToDouble(GetInnerText(tolNode));
                                    var lVal = GetInnerText(tolNode.Attributes["LRatio"]);
                                    // An absent or empty LRatio gives null rather than a number.
                                    if (string.IsNullOrEmpty(lVal))
                                    {
                                        tolerances.LRatio = null;
                                    }
                                    else
                                    {
                                        tolerances.LRatio = ConvertStringToDouble(lVal);
                                    }

                                    data.NormTolerancesList.Add(tolerances);
                                }
                            }

                            toleranceList.Add(data);
                        }
                    }
                }
            }

            return toleranceList;
        }

        /// <summary>
        /// Produces one SampleSet per element child of each StandardCustomResources. Each holds the
        /// child's externalid and the ids of the SampleSetItem elements directly under the first
        /// StandardContentExtension found inside it. A child without that element gives an empty
        /// IdList.
        /// </summary>
        private List<SampleSet> GetSampleSetList(XmlDocument xmlDoc, XmlNamespaceManager manager)
        {
            var sampleList = new List<SampleSet>();
            var items = xmlDoc.SelectNodes("//tole:StandardCustomResources/*", manager);
            foreach (XmlNode item in items)
            {
                // Each child of a StandardCustomResources element produces one SampleSet, even when
                // it has no samples.
                var data = new SampleSet();
                data.IdList = new List<string>();
                data.StandardRef = GetInnerText(item.Attributes["externalid"]);
                var standardContent = GetChildNode(item, "StandardContentExtension");
                if (standardContent != null)
                {
                    foreach (XmlNode sampleSetItem in standardContent.ChildNodes)
                    {
                        if (GetNodeName(sampleSetItem.Name) == "SampleSetItem")
                        {
                            data.IdList.Add(GetInnerText(sampleSetItem.Attributes["id"]));
                        }
                    }
                }

                sampleList.Add(data);
            }

            return sampleList;
        }

        /// <summary>
        /// Depth-first search that returns node itself when its local name matches, otherwise the
        /// first match among its descendants in document order, or null. Prefixes are ignored, so
        /// elements of any namespace match. Example: searching a ColorSpecification for Aperture
        /// finds it whether it sits under SpectralData or directly under
        /// CommonColorSpecificationData.
        /// </summary>
        private XmlNode GetChildNode(XmlNode node, string childNodeName)
        {
            XmlNode findNode = null;
            if (GetNodeName(node.Name) == childNodeName)
            {
                findNode = node;
            }
            else
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    // Stops after the first child subtree that yields a match.
                    if (findNode != null)
                    {
                        break;
                    }

                    findNode = GetChildNode(childNode, childNodeName);
                }
            }

            return findNode;
        }

        /// <summary>
        /// A missing node gives an empty string, never null, so callers can test the result with
        /// IsNullOrEmpty or Length without a null check.
        /// </summary>
        private string GetInnerText(XmlNode node)
        {
            var innerText = string.Empty;
            if (node != null)
            {
                innerText = node.InnerText;
            }

            return innerText;
        }

        /// <summary>
        /// Same rule for attributes: a missing attribute gives an empty string.
        /// </summary>
        private string GetInnerText(XmlAttribute attribute)
        {
            var innerText = string.Empty;
            if (attribute != null)
            {
                innerText = attribute.InnerText;
            }

            return innerText;
        }

        /// <summary>
        ///  CxfLit要素名からnamespace部分を取り除いた名称の取得
        /// </summary>
        /// <param name="name">要素名</param>
        /// <returns>nameから:より前部分を削除した文字列</returns>
        private string GetNodeName(string name)
        {
            // Drops everything up to the first colon, so tole:DeltaLTolerance becomes
            // DeltaLTolerance; names without a colon are returned unchanged.
            var ret = name;
            if (name.Contains(":"))
            {
                ret = name.Substring(name.IndexOf(":") + 1);
            }

            return ret;
        }

        private string ConvertDoubleToString(double doubleVal)
        {
            // Export and import both format numbers with the culture returned by
            // ManualCultureInfo.GetCultureInfo.
            return doubleVal.ToString(ManualCultureInfo.GetCultureInfo());
        }

        private double ConvertStringToDouble(string strVal)
        {
            // double.Parse throws FormatException on empty or malformed text; during import, that
            // ends ReadImportFile with false.
            return double.Parse(strVal, ManualCultureInfo.GetCultureInfo());
        }

        /// <summary>
        /// RelationObject
        /// </summary>
        private class RelationObject
        {
            /// <summary>
            /// In targetList this is the target's own object id; in relationList it is the parent
            /// target's object id.
            /// </summary>
            public string ParentId { get; set; }

            /// <summary>
            /// Holds the target's sample in both lists; WriteCustomResources casts it to Target.
            /// </summary>
            public Sample ParentObject { get; set; }

            /// <summary>
            /// Empty in targetList; in relationList, the sample's object id.
            /// </summary>
            public string ChildrenId { get; set; }
        }

        /// <summary>
        /// Raw FileInformation texts; a field is null when its element is missing.
        /// </summary>
        public class FileInfomation
        {
            public string Creator { get; set; }

            public string CreationDate { get; set; }

            public string Description { get; set; }
        }

        /// <summary>
        /// One Object element as read: Id is the in-file id such as I0, Name and Comment are
        /// already truncated, and CreationDate is left unparsed.
        /// </summary>
        public class ResourcsObject
        {
            public TargetSampleEnum ObjectType { get; set; }

            public string Id { get; set; }

            public string Name { get; set; }

            public string CreationDate { get; set; }

            public string Comment { get; set; }

            public List<ColorValues> ColorValuesList { get; set; }
        }

        /// <summary>
        /// One values element: Data holds the spectral values after any scaling by 100, or the
        /// colorimetric numbers, and Type may be rewritten later for the first entry of a set.
        /// </summary>
        public class ColorValues
        {
            /// <summary>カラースペースID</summary>
            public string ColorSpecificationId { get; set; }

            /// <summary>スペクトラムデータ</summary>
            public double[] Data { get; set; }

            /// <summary>測定日時</summary>
            public string MeasureDate { get; set; }

            /// <summary>
            /// Text of the startwl attribute, empty for colorimetric elements.
            /// </summary>
            public string StartWL { get; set; }

            /// <summary>色空間</summary>
            public ColorSpaceEnum ColorSpace { get; set; }

            /// <summary>スペクトラムデータ／カラーデータ判定</summary>
            public SpecColorEnum SpecColor { get; set; }

            /// <summary>スペクトラムデータのタイプ</summary>
            public ColorValuesTypeEnum Type { get; set; }
        }

        public class ColorSpecification
        {
            /// <summary>カラースペースID</summary>
            public string Id { get; set; }

            /// <summary>
            /// Text of the Measurement element, such as Reflectance or ReflectanceColorimetric.
            /// </summary>
            public string MeasurementType { get; set; }

            public GeometryChoice GeometryChoice { get; set; }

            public string StartWL { get; set; }

            public string Increment { get; set; }

            public string Aperture { get; set; }

            public string Manufacturer { get; set; }

            public string Model { get; set; }

            public string SerialNumber { get; set; }

            public string Illuminant { get; set; }

            public string Observer { get; set; }
        }

        public class GeometryChoice
        {
            /// <summary>
            /// Tells which of the string fields below were filled from the file.
            /// </summary>
            public GeometryChoiceTypeEnum Type { get; set; }

            public string SphereGeometry { get; set; }

            public string IlluminationAngle { get; set; }

            public string Aspecular { get; set; }

            public string MeasurementAngle { get; set; }
        }

        public class ToleranceSet
        {
            /// <summary>
            /// The owning item's externalid, which for files from this export is the target's
            /// object id; ColorSpecificationId links to a ColorSpecification Id.
            /// </summary>
            public string StandardRef { get; set; }

            public string ColorSpecificationId { get; set; }

            public List<UpperLowerTolerances> UpperLowerToleranceList { get; set; }

            public List<NormTolerances> NormTolerancesList { get; set; }
        }

        public class SampleSet
        {
            public string StandardRef { get; set; }

            /// <summary>
            /// Object ids of the samples related to the target named by StandardRef.
            /// </summary>
            public List<string> IdList { get; set; }
        }

        public class UpperLowerTolerances
        {
            /// <summary>
            /// The local element name, such as DeltaLTolerance, of the tolerance this entry came
            /// from.
            /// </summary>
            public string ColorItem { get; set; }

            public double Max { get; set; }

            public double Min { get; set; }
        }

        public class NormTolerances
        {
            public string ColorItem { get; set; }

            public double Value { get; set; }

            /// <summary>
            /// Null when the file had no LRatio for this tolerance.
            /// </summary>
            public double? LRatio { get; set; }
        }

        /// <summary>
        /// Result of ReadImportFile; a list stays null if reading failed before that list was
        /// filled.
        /// </summary>
        public class ReadObject
        {
            public List<ResourcsObject> ObjectList { get; set; }

            public List<ColorSpecification> ColorSpecificationList { get; set; }

            public List<ToleranceSet> ToleranceSetList { get; set; }

            public List<SampleSet> SampleSetList { get; set; }
        }

        /// <summary>分光データ、カラーデータの判別</summary>
        public enum SpecColorEnum
        {
            None,
            Spec,
            Color
        }

        /// <summary>ターゲット、サンプルの判別</summary>
        public enum TargetSampleEnum
        {
            /// <summary>
            /// Explicit values 1 and 2; GetObjectList assigns only these two.
            /// </summary>
            Target = 1,
            Sample = 2
        }

        /// <summary>
        /// Kind of bank set: export derives it in CreateBankList and encodes it as the name
        /// attribute, and import decodes it in GetColorValuesType.
        /// </summary>
        public enum ColorValuesTypeEnum
        {
            None,
            SciSce,
            Opacity,
            Haze,
            UvCut,
            UvAdj,
            Petridish,
            Liquid,
        }

        /// <summary>
        /// Which GeometryChoice form was read: Unknown marks OtherGeometryChoice, and None means no
        /// form was recognized.
        /// </summary>
        public enum GeometryChoiceTypeEnum
        {
            None,
            SphereGeometry,
            SingleAngle,
            MultiAngle,
            Unknown
        }
    }
}
