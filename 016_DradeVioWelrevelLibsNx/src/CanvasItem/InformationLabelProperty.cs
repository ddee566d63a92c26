/*
 * Builds the editable property set for an information label on a canvas. Each property starts from
 * the label model's current caption, background or border value and holds a callback that writes
 * an edited value back into that same model. The constructor stores the model, data tree and
 * session, fills the alignment choices, then registers six properties through AddProperty. Resume
 * reloads the label's data from the stored tree and session, while Suspend does nothing.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class InformationLabelProperty : ApplicableBase
    {
        /// <summary>
        /// Choices for the alignment combo box. Center is shown under the "Automatic" text, so no
        /// separate centered entry exists. It must be filled before CreateInformationLabelProperty
        /// runs, because the alignment property receives this list.
        /// </summary>
        private readonly ObservableCollection<WelrevelComboBoxItem<HtHorizontalAlignment>> textAlignmentList;

        /// <summary>
        /// The model, data tree and session are kept only so Resume can call UpdateData with them
        /// later.
        /// </summary>
        private InformationLabelModel _informationLabelModel;

        private DataTree _dataTree;

        private SessionInfo _sessionInfo;

        [WelrevelCategory("IDS_LIBS_NX_DATA_INFORMATION_LABEL_TITLE", "IDS_LIBS_NX_DATA_INFORMATION_LABEL_TITLE_ALIGNMENT")]
        public ApplicableWelrevelComboBoxProperty<HtHorizontalAlignment> TextAlignment { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_DATA_INFORMATION_LABEL_TITLE", "IDS_LIBS_NX_DATA_INFORMATION_LABEL_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TextFont { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_DATA_INFORMATION_LABEL_TITLE", "IDS_LIBS_NX_DATA_INFORMATION_LABEL_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> ForeGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_DATA_INFORMATION_LABEL_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_INFORMATION_LABEL_BACKGROUND_TITLE_ITEM_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_DATA_INFORMATION_LABEL_OUTLINE_TITLE", "IDS_LIBS_NX_DATA_INFORMATION_LABEL_OUTLINE_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> BorderBrushColor { get; private set; }

        [WelrevelCategory("IDS_LIBS_NX_DATA_INFORMATION_LABEL_OUTLINE_TITLE", "IDS_LIBS_NX_DATA_INFORMATION_LABEL_OUTLINE_TITLE_WEIGHT")]
        public ApplicableProperty<WelrevelNumericalValue> BorderThickness { get; private set; }

        public InformationLabelProperty(InformationLabelModel label, DataTree dataTree, SessionInfo sessionInfo)
        {
            textAlignmentList = new ObservableCollection<WelrevelComboBoxItem<HtHorizontalAlignment>>()
            {
                new WelrevelComboBoxItem<HtHorizontalAlignment>(HtHorizontalAlignment.Center, TheGlobalization.Default.T((IDString)"Automatic")),
                new WelrevelComboBoxItem<HtHorizontalAlignment>(HtHorizontalAlignment.Left, TheGlobalization.Default.T((IDString)"Left")),
                new WelrevelComboBoxItem<HtHorizontalAlignment>(HtHorizontalAlignment.Right, TheGlobalization.Default.T((IDString)"Right"))
            };


            _informationLabelModel = label;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;
            // This runs after textAlignmentList and the fields are assigned, so the combo property
            // gets a filled list.
            CreateInformationLabelProperty(label);
        }

        public override void Suspend()
        {
        }

        public override void Resume()
        {
            // The label's data is rebuilt from the tree and session captured at construction, not
            // from values passed in at resume time.
            this._informationLabelModel.UpdateData(this._dataTree, this._sessionInfo);
        }

        private void CreateInformationLabelProperty(InformationLabelModel label)
        {
            // Every setter lambda captures the label parameter, so edits write to the model given
            // to the constructor.
            this.AddProperty(
                this.TextAlignment = new ApplicableWelrevelComboBoxProperty<HtHorizontalAlignment>(label.CaptionLabel.TextHorizontalAlignment, this.textAlignmentList, a => label.CaptionLabel.TextHorizontalAlignment = a, 120d));
            this.AddProperty(
                this.ForeGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(label.CaptionLabel.Label.Color, true, true), c => label.CaptionLabel.Label.Color = (Color) c));
            // The font value is rebuilt from three model fields: the family name, style and weight
            // merged into one FontStyle, and the point size cast to float.
            this.AddProperty(
                this.TextFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(label.CaptionLabel.Label.Font.Font), HtFont.ConvertHtFontStyleToFontStyle(label.CaptionLabel.Label.Font.Style, label.CaptionLabel.Label.Font.Weight), (float) label.CaptionLabel.Label.Font.SizeInPoints), f =>
                {
                    label.CaptionLabel.Label.Font.Font = f.FontFamily.Name;
                    // The edited FontStyle is split back into the model's separate style and
                    // weight, the reverse of the conversion used for the initial value.
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out HtFontStyle hs, out HtFontweight hw);
                    label.CaptionLabel.Label.Font.Style = hs;
                    label.CaptionLabel.Label.Font.Weight = hw;
                    label.CaptionLabel.Label.Font.SizeInPoints = f.FontSize;
                }));
            this.AddProperty(
                this.BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(label.BackGround.BackColor, true, true), c => label.BackGround.BackColor = (Color) c));
            this.AddProperty(
                this.BorderBrushColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(label.Border.BorderColor, true, true), c => label.Border.BorderColor = (Color) c));
            // The thickness editor starts from the border's current EditValue, with a step of 0.5.
            // The bounds set on the next two lines (0 to 10) limit the range it accepts.
            WelrevelNumericalValue numericalValue = new WelrevelNumericalValue(label.Border.BorderThickness.EditValue, 0.5M, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue);
            numericalValue.MinValue = new Decimal?(new Decimal(0));
            numericalValue.MaxValue = new Decimal?(new Decimal(10));
            this.AddProperty(
                this.BorderThickness = new ApplicableProperty<WelrevelNumericalValue>(numericalValue, d => label.Border.BorderThickness.EditValue = Convert.ToDouble(d.EditValue)));
        }
    }
}
