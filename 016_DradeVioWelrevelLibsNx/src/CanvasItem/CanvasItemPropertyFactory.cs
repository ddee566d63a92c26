/*
 * Builds the editable property set for a canvas item by switching on the model's ItemType. It
 * casts the model to the matching concrete model type and passes it on with the data tree and
 * session info. DataListProperty is one such set. It exposes three data list settings as
 * ApplicableProperty values, each seeded from the model and given a setter lambda that writes back
 * into the same model instance. Resume reloads the model's data from the stored tree and session,
 * while Suspend does nothing.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class CanvasItemPropertyFactory
    {
        /// <summary>
        /// Each case casts canvasModel to the concrete type named for its code, so a model whose
        /// ItemType disagrees with its runtime type throws InvalidCastException here rather than
        /// falling through.
        /// </summary>
        public static IApplicable Create(ICanvasItemModel canvasModel, DataTree dataTree, SessionInfo sessionInfo)
        {
            switch (canvasModel.ItemType)
            {
                case CanvasItemCode.Spectrum:
                    return new SpectralGraphProperty((SpectralGraphModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.Trend:
                    return new TrendGraphProperty((TrendGraphModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.DeltaLab:
                    return new DeltaLabGraphProperty((DeltaLabGraphModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.DeltaHunterLab:
                    return new DeltaHunterLabGraphProperty((DeltaHunterLabGraphModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.Lab:
                    return new LabGraphProperty((LabGraphModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.HunterLab:
                    return new HunterLabGraphProperty((HunterLabGraphModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.MultiChannel:
                    return new MultiChannelGraphProperty((MultiChannelGraphModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.TwoAxis:
                    return new TwoAxisGraphProperty((TwoAxisGraphModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.Histogram:
                    return new HistogramProperty((HistogramModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.Xy:
                    return new XyGraphProperty((XyGraphModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.Line:
                    return new ShapeLineProperty((ShapeLineModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.Rectangle:
                    return new ShapeRectangleProperty((ShapeRectangleModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.StringLabel:
                    return new StringLabelProperty((StringLabelModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.NumericLabel:
                    return new NumericLabelProperty((NumericLabelModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.StatisticLabel:
                    return new StatisticLabelProperty((StatisticLabelModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.DataList:
                    return new DataListProperty((DataListModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.PseudoColor:
                    return new PseudoColorProperty((PseudoColorModel)canvasModel, dataTree, sessionInfo);
                case CanvasItemCode.InformationLabel:
                    return new InformationLabelProperty((InformationLabelModel)canvasModel, dataTree, sessionInfo);
                default:
                    // Any ItemType without a case above ends here, and the message includes the
                    // item type's name so the unhandled kind can be identified.
                    throw new NotImplementedException("Not Implemented Life-Cycle of " + canvasModel.ItemType.ToString() + ", maybe this Monitoring");
            }
        }
    }
    
    public class DataListProperty : ApplicableBase
    {
        /// <summary>
        /// Kept so Resume can refresh the model later; the setter lambdas built in
        /// CreateDataListProperty capture the constructor parameter, which is this same object.
        /// </summary>
        private DataListModel _dataListModel;
        private DataTree _dataTree;
        private SessionInfo _sessionInfo;

        #region public property
        /// <summary>
        /// Unlike the other two properties, this one can only be reassigned from inside the class.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_DATA_LIST_DATA_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_DATA_LIST_DATA_BACKGROUND_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_DATA_DATA_LIST_DATA_TITLE", "IDS_LIBS_NX_DATA_DATA_LIST_DATA_TITLE_VIEW_ALL_")]
        public ApplicableProperty<bool> AllDataVisible { get; set; }

        [WelrevelCategory("IDS_LIBS_NX_DATA_DATA_LIST_DATA_TITLE", "IDS_LIBS_NX_DATA_DATA_LIST_DATA_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> DataListFont { get; set; }
        #endregion

        #region public functions
        public DataListProperty(DataListModel dataList, DataTree dataTree, SessionInfo sessionInfo)
        {
            _dataListModel = dataList;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;
            // Runs after the fields are assigned, so the properties are registered once per
            // instance with their initial values read from the model at construction time.
            CreateDataListProperty(dataList);
        }

        public override void Suspend()
        {
        }

        public override void Resume()
        {
            // Reloads the list contents from the tree and session captured in the constructor, so
            // edits applied while suspended show up with current data.
            _dataListModel.UpdateData(_dataTree, _sessionInfo);
        }
        #endregion

        #region private functions
        private void CreateDataListProperty(DataListModel dataList)
        {
            // The setter casts the WelrevelColor back to System.Drawing.Color, so it relies on
            // that explicit conversion existing on WelrevelColor.
            AddProperty(
                BackGroundColor = new ApplicableProperty<WelrevelColor>(
                    new WelrevelColor(dataList.BackGroundColor.BackColor, true, true),
                    c => dataList.BackGroundColor.BackColor = (System.Drawing.Color)c));
            AddProperty(
                AllDataVisible = new ApplicableProperty<bool>(
                    dataList.AllDataVisible,
                    b => dataList.AllDataVisible = b));
            // The model stores the font as a family name, a separate style and weight, and a
            // double size; these are merged into one WelrevelFont, with style and weight combined
            // into one FontStyle and the size narrowed to float.
            AddProperty(
                DataListFont = new ApplicableProperty<WelrevelFont>(
                    new WelrevelFont(
                        new System.Drawing.FontFamily(dataList.DataListFont.Font),
                        HtFont.ConvertHtFontStyleToFontStyle(dataList.DataListFont.Style, dataList.DataListFont.Weight),
                        (float)dataList.DataListFont.SizeInPoints),
                    f =>
                    {
                        dataList.DataListFont.Font = f.FontFamily.Name;
                        // These defaults are always replaced, because the out parameters of the
                        // call below must be assigned before it returns.
                        HtFontStyle hs = default;
                        HtFontweight ht = default;
                        // Reverses the merge done when the property was created, splitting the
                        // single FontStyle back into the model's separate style and weight.
                        HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out hs, out ht);
                        dataList.DataListFont.Style = hs;
                        dataList.DataListFont.Weight = ht;
                        // Widens the float size back to double, the type the model stores.
                        dataList.DataListFont.SizeInPoints = (double)f.FontSize;
                    }));
        }
        #endregion
    }
}
