/*
 * Exposes a numeric label's settings as a panel of editable properties. Each ApplicableProperty is
 * built from a snapshot of the current NumericLabelModel value and a lambda that writes an edited
 * value back into that model. The constructor stores the model, data tree and session, then builds
 * every property. After that it subscribes to the judgment flag, so that the foreground and
 * background colors are locked whenever judgment is on. Resume refreshes the model's data from the
 * stored data tree and session, and Suspend does nothing.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Gui.CanvasElements;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Runtime;
    /// <summary>
    /// Class defines the properties of Numeric Label control
    /// </summary>
    public class NumericLabelProperty : ApplicableBase
    {
        /// <summary>
        /// Choices for the alignment combo box, in the order Left, Right, Center, each paired with
        /// a localized caption. The Center entry uses the MIDDLE resource string. This list is
        /// handed to the TextAlignment property in CreateNumericLabelProperty.
        /// </summary>
        private readonly ObservableCollection<WelrevelComboBoxItem<HtHorizontalAlignment>> textAlignmentList = new ObservableCollection<WelrevelComboBoxItem<HtHorizontalAlignment>>
        {
            new WelrevelComboBoxItem<HtHorizontalAlignment>(HtHorizontalAlignment.Left, TheGlobalization.Default.T(Nx.Properties.Resources.IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_LEFT)),
            new WelrevelComboBoxItem<HtHorizontalAlignment>(HtHorizontalAlignment.Right, TheGlobalization.Default.T(Nx.Properties.Resources.IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_RIGHT)),
            new WelrevelComboBoxItem<HtHorizontalAlignment>(HtHorizontalAlignment.Center, TheGlobalization.Default.T(Nx.Properties.Resources.IDS_LIBS_NX_DATACOMMON_TEXT_ALIGNMENTATION_MIDDLE)),
        };

        /// <summary>
        /// Target of every write-back lambda and of the refresh in Resume.
        /// </summary>
        private NumericLabelModel _numericLabelModel;
        /// <summary>
        /// Kept only so that Resume can pass it to UpdateData.
        /// </summary>
        private DataTree _dataTree;
        /// <summary>
        /// Kept only so that Resume can pass it to UpdateData.
        /// </summary>
        private SessionInfo _sessionInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericLabelProperty" /> class.
        /// Constructor class
        /// </summary>
        /// <param name="label">reference to numeric label model</param>
        /// <param name="dataTree">reference to datatree</param>
        /// <param name="sessionInfo">reference to session info.</param>
        public NumericLabelProperty(NumericLabelModel label, DataTree dataTree, SessionInfo sessionInfo)
        {
            this._numericLabelModel = label;
            this._dataTree = dataTree;
            this._sessionInfo = sessionInfo;
            // This must run before the subscription below, because JudgmentSettingIsApplying is
            // only assigned inside CreateNumericLabelProperty. Subscribing first would dereference
            // a null property.
            this.CreateNumericLabelProperty(label);
            // The handler runs on every PropertyChanged raised by the judgment property, whatever
            // property name it carries. It re-derives color editability from Value alone.
            this.JudgmentSettingIsApplying.PropertyChanged += this.GetValueOfSuspendResume;
        }

        /// <summary>
        /// Gets or sets a value indicating whether  if label visible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_STRINGLABEL_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_TITLE_VISIBLE")]
        public ApplicableProperty<bool> Visible { get; private set; }

        /// <summary>
        /// Gets or sets displayed text 
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_STRINGLABEL_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_TITLE_NAME")]
        public ApplicableProperty<WelrevelBindableTextPanel> Text { get; private set; }

        /// <summary>
        /// Gets or sets the alignment of label control
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_STRINGLABEL_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_TITLE_ALIGNMENT")]
        public ApplicableWelrevelComboBoxProperty<HtHorizontalAlignment> TextAlignment { get; private set; }

        /// <summary>
        /// Gets or sets the margin in the control
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_STRINGLABEL_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_MARGIN_TITLE")]
        public ApplicableProperty<double> Margin { get; private set; }

        /// <summary>
        /// Gets or sets the font settings of displayed text
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_STRINGLABEL_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TextFont { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is applied when iterating judgment.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_STRINGLABEL_BACKGROUND_TITLE", "IDS_QC_MENU_QC_SETTINGS_JUDGEMENT")]
        public ApplicableProperty<bool> JudgmentSettingIsApplying { get; private set; }

        /// <summary>
        /// Gets or sets the text color of numeric label 
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_STRINGLABEL_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> ForeGroundColor { get; private set; }

        /// <summary>
        /// Gets or sets the back ground color of numeric label.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_STRINGLABEL_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_BACKGROUND_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor { get; private set; }

        /// <summary>
        /// Gets or sets the border color of numerical label.
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_OUTLINE_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_OUTLINE_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> BorderBrushColor { get; private set; }

        /// <summary>
        /// Gets or sets the border thickness of the numeric label
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_OUTLINE_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_OUTLINE_TITLE_WEIGHT")]
        public ApplicableProperty<WelrevelNumericalValue> BorderThickness { get; private set; }

        /// <summary>
        /// This method suspend the processing
        /// </summary>
        public override void Suspend()
        {
        }

        /// <summary>
        /// This method resume the processing.
        /// </summary>
        public override void Resume()
        {
            // Recomputes the label's data from the data tree and session captured in the
            // constructor.
            this._numericLabelModel.UpdateData(this._dataTree, this._sessionInfo);
        }

        /// <summary>
        /// This method creates the numeric Label control properties
        /// </summary>
        /// <param name="label">Reference to Numeric Label model</param>
        private void CreateNumericLabelProperty(NumericLabelModel label)
        {
            // Every AddProperty call follows the same pattern: the initial value is read from the
            // model now, and the lambda assigns the edited value back to the same model member.
            this.AddProperty(this.JudgmentSettingIsApplying = new ApplicableProperty<bool>(label.IsJudgementEnabled, (j) => label.IsJudgementEnabled = j));
            this.AddProperty(this.Visible = new ApplicableProperty<bool>(label.CaptionLabel.Label.Visible, (b) => label.CaptionLabel.Label.Visible = b));
            // The text is wrapped in a new WelrevelBindableTextPanel, and the write-back stores
            // only its Value into TextLabel.
            this.AddProperty(this.Text = new ApplicableProperty<WelrevelBindableTextPanel>(new WelrevelBindableTextPanel(label.CaptionLabel.TextLabel), (s) => label.CaptionLabel.TextLabel = s.Value));
            this.AddProperty(this.TextAlignment = new ApplicableWelrevelComboBoxProperty<HtHorizontalAlignment>(label.CaptionLabel.TextHorizontalAlignment, this.textAlignmentList, (a) => label.CaptionLabel.TextHorizontalAlignment = a, 120d));
            this.AddProperty(this.Margin = new ApplicableProperty<double>(label.Margin, (m) => label.Margin = m));
            this.AddProperty(this.ForeGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(label.CaptionLabel.Label.Color, true, true), (c) => label.CaptionLabel.Label.Color = c));
            // The font is assembled from three model fields: the family name, the style and weight
            // pair merged into one System.Drawing.FontStyle by ConvertFontStyle, and the point
            // size cast to float.
            this.AddProperty(this.TextFont = new ApplicableProperty<WelrevelFont>(
            new WelrevelFont(
            new System.Drawing.FontFamily(label.CaptionLabel.Label.Font.Font),
            this.ConvertFontStyle(label.CaptionLabel.Label.Font.Style, label.CaptionLabel.Label.Font.Weight),
            (float)label.CaptionLabel.Label.Font.SizeInPoints),
            (f) =>
            {
                label.CaptionLabel.Label.Font.Font = f.FontFamily.Name;
                // The reverse of ConvertFontStyle: the single FontStyle is split back into the
                // model's separate style and weight.
                HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out HtFontStyle style, out HtFontweight weight);
                label.CaptionLabel.Label.Font.Style = style;
                label.CaptionLabel.Label.Font.Weight = weight;
                label.CaptionLabel.Label.Font.SizeInPoints = f.FontSize;
            }));
            this.AddProperty(this.BackGroundColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(label.BackGround.BackColor, true, true), (c) => label.BackGround.BackColor = c));
            this.AddProperty(this.BorderBrushColor = new ApplicableProperty<WelrevelColor>(new WelrevelColor(label.Border.BorderColor, true, true), (c) => label.Border.BorderColor = c));
            // The editor starts from the model's current thickness and is bounded by MinValue 0
            // and MaxValue 10.
            var borderThicknessVM = new WelrevelNumericalValue(label.Border.BorderThickness.EditValue, 0.5m, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue)
            {
                MinValue = 0.0m,
                MaxValue = 10.0m,
            };
            // EditValue is converted back to double for the model, so an edited 2.5m is stored as
            // 2.5.
            this.AddProperty(this.BorderThickness = new ApplicableProperty<WelrevelNumericalValue>(borderThicknessVM, (d) => label.Border.BorderThickness.EditValue = System.Convert.ToDouble(d.EditValue)));
            // The judgment option is hidden when the label shows upper tolerance, lower tolerance
            // or target chart data.
            if (label.NumericItem.DisplayItem == DisplayItemEnum.UpperToleranceData || label.NumericItem.DisplayItem == DisplayItemEnum.LowerToleranceData || label.NumericItem.DisplayItem == DisplayItemEnum.TargetChart)
            {
                this.JudgmentSettingIsApplying.Visible = false;
            }

            // At construction, colors are locked only when judgment is both enabled and visible. A
            // hidden judgment flag that is true therefore leaves the colors editable here.
            if (this.JudgmentSettingIsApplying.Value && this.JudgmentSettingIsApplying.Visible == true)
            {
                this.ForeGroundColor.Editable = false;
                this.BackGroundColor.Editable = false;
            }
        }

        /// <summary>
        /// Maps the model's separate style and weight onto one System.Drawing.FontStyle. Normal
        /// plus Normal gives Regular, Italic plus Normal gives Italic, and Normal plus Bold gives
        /// Bold.
        /// </summary>
        private FontStyle ConvertFontStyle(HtFontStyle style, HtFontweight weight)
        {
            if (style == HtFontStyle.Normal && weight == HtFontweight.Normal)
            {
                return FontStyle.Regular;
            }
            else if (style == HtFontStyle.Italic && weight == HtFontweight.Normal)
            {
                return FontStyle.Italic;
            }
            else if (style == HtFontStyle.Normal && weight == HtFontweight.Bold)
            {
                return FontStyle.Bold;
            }

            // Every pair not matched above ends here, including Italic plus Bold and any other
            // enum value, and yields Bold combined with Italic.
            return FontStyle.Bold | FontStyle.Italic;
        }

        /// <summary>
        /// Keeps color editability the opposite of the judgment flag. Value true makes both color
        /// properties read-only, and false makes them editable again. Unlike the check in
        /// CreateNumericLabelProperty, it does not look at Visible.
        /// </summary>
        private void GetValueOfSuspendResume(object sender, PropertyChangedEventArgs args)
        {
            if (this.JudgmentSettingIsApplying.Value)
            {
                this.ForeGroundColor.Editable = false;
                this.BackGroundColor.Editable = false;
            }
            else
            {
                this.ForeGroundColor.Editable = true;
                this.BackGroundColor.Editable = true;
            }
        }
    }
}
