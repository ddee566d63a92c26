/*
 * Builds the editable property set for a shape line model: width, dash style and color. The line's
 * current values are read to seed each property, and each gets a callback that writes edits back
 * into the line object, after which it is registered through the base class. Resume refreshes the
 * model from the stored data tree and session, and Suspend does nothing.
 */
using System;
using System.Linq;

using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class ShapeLineProperty : ApplicableBase
    {
        /// <summary>
        /// Static, so these three labels are translated once, when the type is first initialized,
        /// and the list is shared by every instance.
        /// </summary>
        static readonly ObservableCollection<WelrevelComboBoxItem<HtLineStyle>> LineStyleList = new ObservableCollection<WelrevelComboBoxItem<HtLineStyle>>
        {
            new WelrevelComboBoxItem<HtLineStyle>(HtLineStyle.Line, TheGlobalization.Default.T(Nx.Properties.Resources.DialogMessageBox568)),
            new WelrevelComboBoxItem<HtLineStyle>(HtLineStyle.Dot, TheGlobalization.Default.T(Nx.Properties.Resources.DialogMessageBox574)),
            new WelrevelComboBoxItem<HtLineStyle>(HtLineStyle.Dash, TheGlobalization.Default.T(Nx.Properties.Resources.DialogMessageBox570)),
        };
        ShapeLineModel _shapeLineModel;
        DataTree _dataTree;
        SessionInfo _sessionInfo;
        public ShapeLineProperty(ShapeLineModel line, DataTree dataTree, SessionInfo sessionInfo)
        {
            _shapeLineModel = line;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;
            CreateShapeLineProperty(line);
        }
        public override void Suspend()
        {
        }

        public override void Resume()
        {
            // Refreshes the model only; the property objects are not rebuilt here.
            _shapeLineModel.UpdateData(_dataTree, _sessionInfo);
        }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_LINE_OBJECT_TITLE", "IDS_LIBS_NX_DATA_LINE_OBJECT_WIDTH")]
        public ApplicableProperty<WelrevelNumericalValue> LineWidth { get; private set; }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_LINE_OBJECT_TITLE", "IDS_LIBS_NX_DATA_LINE_OBJECT_STYLE")]
        public ApplicableWelrevelComboBoxProperty<HtLineStyle> LineStyle { get; private set; }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_LINE_OBJECT_TITLE", "IDS_LIBS_NX_DATA_LINE_OBJECT_COLOR")]
        public ApplicableProperty<WelrevelColor> LineColor { get; private set; }

        void CreateShapeLineProperty(ShapeLineModel line)
        {

            // The value is assigned to LineWidth and also kept in widthProp, which is then
            // registered. Width is limited to 1 through 10 in steps of 1, and the edited value is
            // written back to the model as a double.
            var widthProp = this.LineWidth = this.LineWidth = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(line.LineObject.Size.EditValue, 1m, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 1,
                MaxValue = 10,
                Mask = Nx.Properties.Resources.PropertyItemSettings128
            },
                                                                    d => { line.LineObject.Size.EditValue = Convert.ToDouble(d.EditValue); }
                                                                   );
            base.AddProperty(widthProp);
            // Only Line, Dot and Dash can be chosen, and the selection is written straight into
            // the line object's Style.
            this.LineStyle = new ApplicableWelrevelComboBoxProperty<HtLineStyle>(line.LineObject.Style, LineStyleList, s => { line.LineObject.Style = s; },120);
            base.AddProperty(this.LineStyle);

            // Color is written back by an explicit cast to System.Drawing.Color, which is spelled
            // out in full because System.Drawing is not imported in this file.
            this.LineColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(line.LineObject.Color, true, true), c => { line.LineObject.Color = (System.Drawing.Color)c; });
            base.AddProperty(this.LineColor);
        }
    }
}
