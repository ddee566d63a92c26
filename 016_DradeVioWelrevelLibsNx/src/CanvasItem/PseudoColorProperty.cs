/*
 * Builds the editable property set for a pseudo color model: caption visibility and font, two
 * background colors with their alignment, and four margins. The constructor stores the model, data
 * tree and session, then creates every property from the model's current values. Each property
 * gets a callback that writes an edited value back into the model and is registered through the
 * base class. Resume asks the model to refresh its data from the stored tree and session, while
 * Suspend does nothing. Font style is converted in both directions between the model's style and
 * weight pair and System.Drawing's FontStyle.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class PseudoColorProperty : ApplicableBase
    {
        /// <summary>
        /// Instance field, so the Horizontal and Vertical labels are translated when each property
        /// object is built, before the constructor body runs and uses this list.
        /// </summary>
        readonly ObservableCollection<WelrevelComboBoxItem<HtBackGroundAlignment>> bacgroundAlignmentList = new ObservableCollection<WelrevelComboBoxItem<HtBackGroundAlignment>> {
		    new WelrevelComboBoxItem<HtBackGroundAlignment>(HtBackGroundAlignment.Horizontal, TheGlobalization.Default.T(Nx.Properties.Resources.DialogMessageBox228)),
		    new WelrevelComboBoxItem<HtBackGroundAlignment>(HtBackGroundAlignment.Vertical, TheGlobalization.Default.T(Nx.Properties.Resources.DialogMessageBox230))
	    };
        /// <summary>
        /// Kept together with the data tree and session so that Resume can refresh this same model
        /// with the same inputs.
        /// </summary>
        PseudoColorModel _pseudoColorModel;
        DataTree _dataTree;
        SessionInfo _sessionInfo;

        public PseudoColorProperty(PseudoColorModel pseudoColor, DataTree dataTree, SessionInfo sessionInfo)
        {
            _pseudoColorModel = pseudoColor;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;
            // The fields are assigned first, but property creation only reads the passed model.
            CreatePseudoColorProperty(pseudoColor);
        }
        public override void Suspend()
        {
        }

        public override void Resume()
        {
            // Only the stored model is refreshed; the property values built in the constructor are
            // not re-read from it here.
            _pseudoColorModel.UpdateData(_dataTree, _sessionInfo);
        }

        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_PSEUDO_COLOR_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_BACKGROUND_TITLE_COLOR01")]
        public ApplicableProperty<WelrevelColor> BackGroundColor1 { get; private set; }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_PSEUDO_COLOR_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_BACKGROUND_TITLE_COLOR02")]
        public ApplicableProperty<WelrevelColor> BackGroundColor2 { get; private set; }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_PSEUDO_COLOR_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_BACKGROUND_TITLE_ALIGNMENT")]
        public ApplicableWelrevelComboBoxProperty<HtBackGroundAlignment> BackgroundAlignment { get; private set; }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_PSEUDO_COLOR_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_TITLE_VISIBLE")]
        public ApplicableProperty<bool> Visible { get; private set; }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_PSEUDO_COLOR_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_FONT")]
        public ApplicableProperty<WelrevelFont> TextFont { get; private set; }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_PSEUDO_COLOR_MARGIN_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_MARGIN_TITLE_LEFT")]
        public ApplicableProperty<WelrevelNumericalValue> MarginLeft { get; private set; }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_PSEUDO_COLOR_MARGIN_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_MARGIN_TITLE_RIGHT")]
        public ApplicableProperty<WelrevelNumericalValue> MarginRight { get; private set; }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_PSEUDO_COLOR_MARGIN_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_MARGIN_TITLE_TOP")]
        public ApplicableProperty<WelrevelNumericalValue> MarginTop { get; private set; }
        [WelrevelCategoryAttribute("IDS_LIBS_NX_DATA_PSEUDO_COLOR_MARGIN_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_MARGIN_TITLE_BOTTOM")]
        public ApplicableProperty<WelrevelNumericalValue> MarginBottom { get; private set; }

        /// <summary>
        /// Every property follows the same pattern: the initial value is read from the model, and
        /// the lambda writes a changed value back to that same model object.
        /// </summary>
        void CreatePseudoColorProperty(PseudoColorModel pseudoColor)
        {
            // Shared upper bound for all four margin editors, so every margin is limited to 0
            // through 30 in steps of 1.
            int Add = 30;
            this.Visible = new ApplicableProperty<bool>(pseudoColor.CaptionLabel.Visible, (b) => { pseudoColor.CaptionLabel.Visible = b; });
            base.AddProperty(this.Visible);
            // The model holds the font as a family name, a style, a weight and a point size; these
            // are combined into one font value, with the size cast to float.
            this.TextFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(new FontFamily(pseudoColor.CaptionLabel.Font.Font), ConvertFontStyle(pseudoColor.CaptionLabel.Font.Style, pseudoColor.CaptionLabel.Font.Weight), (float)pseudoColor.CaptionLabel.Font.SizeInPoints), (f) =>
                {
                    // The reverse of ConvertFontStyle: the single FontStyle is split back into the
                    // model's separate style and weight through HtFont.
                    pseudoColor.CaptionLabel.Font.Font = f.FontFamily.Name;
                    HtFontStyle style = default(HtFontStyle);
                    HtFontweight weight = default(HtFontweight);
                    HtFont.ConvertFontStyleToHtFontStyle(f.FontStyle, out style, out weight);
                    pseudoColor.CaptionLabel.Font.Style = style;
                    pseudoColor.CaptionLabel.Font.Weight = weight;
                    pseudoColor.CaptionLabel.Font.SizeInPoints = f.FontSize;
                });
            base.AddProperty(this.TextFont);
            // The setter casts the edited WelrevelColor back to System.Drawing.Color before
            // storing it as the model's BackColor.
            this.BackGroundColor1 = new ApplicableProperty<WelrevelColor>(new WelrevelColor(pseudoColor.BackGroundColor1.BackColor, true, true), (c) => { pseudoColor.BackGroundColor1.BackColor = (Color)c; });
            base.AddProperty(this.BackGroundColor1);
            this.BackGroundColor2 = new ApplicableProperty<WelrevelColor>(new WelrevelColor(pseudoColor.BackGroundColor2.BackColor, true, true), (c) => { pseudoColor.BackGroundColor2.BackColor = (Color)c; });
            base.AddProperty(this.BackGroundColor2);
            // The combo box offers only the two alignments from the list above and writes the
            // chosen value directly to the model.
            this.BackgroundAlignment = new ApplicableWelrevelComboBoxProperty<HtBackGroundAlignment>(pseudoColor.BackGroundAlignment, bacgroundAlignmentList, (a) => { pseudoColor.BackGroundAlignment = a; }, 120);
            base.AddProperty(BackgroundAlignment);
            // EditValue is converted to double on write-back; values outside 0 to Add use the
            // AutoCorrectByValidValue behavior.
            this.MarginLeft = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(pseudoColor.Margin.MarginLeft.EditValue, 1m, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue) { MinValue = 0, MaxValue = Add, Mask = Nx.Properties.Resources.PropertyItemSettings128 }, (d) => { pseudoColor.Margin.MarginLeft.EditValue = Convert.ToDouble(d.EditValue); });
            base.AddProperty(this.MarginLeft);
            this.MarginRight = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(pseudoColor.Margin.MarginRight.EditValue, 1m, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue) { MinValue = 0, MaxValue = Add, Mask = Nx.Properties.Resources.PropertyItemSettings128 }, (d) => { pseudoColor.Margin.MarginRight.EditValue = Convert.ToDouble(d.EditValue); });
            base.AddProperty(this.MarginRight);
            this.MarginTop = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(pseudoColor.Margin.MarginTop.EditValue, 1m, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue) { MinValue = 0, MaxValue = Add, Mask = Nx.Properties.Resources.PropertyItemSettings128 }, (d) => { pseudoColor.Margin.MarginTop.EditValue = Convert.ToDouble(d.EditValue); });
            base.AddProperty(this.MarginTop);
            this.MarginBottom = new ApplicableProperty<WelrevelNumericalValue>(new WelrevelNumericalValue(pseudoColor.Margin.MarginBottom.EditValue, 1m, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue) { MinValue = 0, MaxValue = Add, Mask = Nx.Properties.Resources.PropertyItemSettings128 }, (d) => { pseudoColor.Margin.MarginBottom.EditValue = Convert.ToDouble(d.EditValue); });
            base.AddProperty(this.MarginBottom);

        }
        /// <summary>
        /// Maps the model's style and weight pair onto FontStyle flags. Normal/Normal gives
        /// Regular, Italic/Normal gives Italic and Normal/Bold gives Bold.
        /// </summary>
        FontStyle ConvertFontStyle(HtFontStyle style, HtFontweight weight)
        {
            if ((style == HtFontStyle.Normal) && (weight == HtFontweight.Normal))
            {
                return FontStyle.Regular;
            }
            if ((style == HtFontStyle.Italic) && (weight == HtFontweight.Normal))
            {
                return FontStyle.Italic;
            }
            if ((style == HtFontStyle.Normal) && (weight == HtFontweight.Bold))
            {
                return FontStyle.Bold;
            }
            // Any other combination falls through to here: for example, Italic with Bold gives
            // Bold | Italic, and so does any other value of either enum.
            return FontStyle.Bold | FontStyle.Italic;

        }

    }
}
