/*
 * Exposes a string label's text, horizontal alignment, margin, caption colour and font, background
 * colour, and border colour and thickness as editable ApplicableProperty entries registered with
 * the ApplicableBase. The constructor first builds the localized list of alignment choices and
 * keeps the model, data tree and session. It then creates each property from the model's current
 * values, with a callback that writes an edited value back to the same model member. Font style
 * and weight are folded into one System.Drawing FontStyle by ConvertFontStyle and split again by
 * HtFont.ConvertFontStyleToHtFontStyle. Resume asks the model to refresh its data from the kept
 * data tree and session.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Property format of the String Label.
    /// </summary>
    public class StringLabelProperty : ApplicableBase
    {
        /// <summary>
        /// Holds the choices offered by the TextAlignment combo box; each entry pairs an
        /// HtAlignment value with its display text looked up through TheGlobalization.
        /// </summary>
        private readonly ObservableCollection<WelrevelComboBoxItem<HtAlignment>> textAlignmentList;

        #region Property[IT-F1075]
        /// <summary>
        /// Property[IT-F1075]
        /// </summary>
        public StringLabelProperty(StringLabelModel label, DataTree dataTree, SessionInfo sessionInfo)
        {
            // The list must be filled before CreateStringLabelProperty runs, because the
            // TextAlignment property is handed this collection; it offers Center, Left and Right,
            // in that order.
            textAlignmentList = new ObservableCollection<WelrevelComboBoxItem<HtAlignment>>
                {
                    new WelrevelComboBoxItem<HtAlignment>(HtAlignment.Center, TheGlobalization.Default.T((IDString)"UNREADABLE_STRING_ALIGNMENT_CENTER")),
                    new WelrevelComboBoxItem<HtAlignment>(HtAlignment.Left, TheGlobalization.Default.T((IDString)"UNREADABLE_STRING_ALIGNMENT_LEFT")),
                    new WelrevelComboBoxItem<HtAlignment>(HtAlignment.Right, TheGlobalization.Default.T((IDString)"UNREADABLE_STRING_ALIGNMENT_RIGHT")),
                };
            // The model, data tree and session are stored for Resume, which passes them to the
            // model's UpdateData.
            _stringLabelModel = label;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;
            CreateStringLabelProperty(label);
        }

        public override void Suspend()
        {
        }

        /// <summary>
        /// Update Data
        /// </summary>
        public override void Resume()
        {
            // Refreshes the model from the data tree and session captured at construction; the
            // property objects built in the constructor are not recreated here.
            _stringLabelModel.UpdateData(_dataTree, _sessionInfo);
        }
        #endregion

        /// <summary>
        /// Label Text
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_TITLE_NAME")]
        public ApplicableProperty<WelrevelEditableRichText> Text
        {
            get;
            private set;
        }
        /// <summary>
        /// Text Alignment
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_TITLE_ALIGNMENT")]
        public ApplicableWelrevelComboBoxProperty<HtAlignment> TextAlignment
        {
            get;
            private set;
        }
        /// <summary>
        /// Margin
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_TITLE", "IDS_LIBS_NX_DATA_PSEUDO_COLOR_MARGIN_TITLE")]
        public ApplicableProperty<double> Margin
        {
            get;
            private set;
        }
        /// <summary>
        /// Item Font
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TextFont
        {
            get;
            private set;
        }
        /// <summary>
        /// Item Color
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> ForeGroundColor
        {
            get;
            private set;
        }
        /// <summary>
        /// Back Ground Color
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_BACKGROUND_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_BACKGROUND_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> BackGroundColor
        {
            get;
            private set;
        }
        /// <summary>
        /// Border Brush Color
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_OUTLINE_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_OUTLINE_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> BorderBrushColor
        {
            get;
            private set;
        }
        /// <summary>
        /// Border Thickness
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STRINGLABEL_OUTLINE_TITLE", "IDS_LIBS_NX_DATA_STRINGLABEL_OUTLINE_TITLE_WEIGHT")]
        public ApplicableProperty<WelrevelNumericalValue> BorderThickness
        {
            get;
            private set;
        }

        private StringLabelModel _stringLabelModel;
        private DataTree _dataTree;
        private SessionInfo _sessionInfo;

        /// <summary>
        /// Create String Label Property
        /// </summary>
        private void CreateStringLabelProperty(StringLabelModel label)
        {
            // The text is wrapped in an editable rich-text value whose length, width and line
            // limits come from GraphDataUtil; the callback stores only the edited Value string
            // back into the caption label.
            Text = new ApplicableProperty<WelrevelEditableRichText>(
                new WelrevelEditableRichText(label.CaptionLabel.Label.Text,
                    GraphDataUtil.TextMaxLengthUnlimited,
                    GraphDataUtil.StringLabelTextWidth,
                    GraphDataUtil.StringLabelDispLines,
                    false),
                s => label.CaptionLabel.Label.Text = s.Value);
            AddProperty(Text);

            // The combo box starts at the caption's current horizontal alignment and chooses among
            // the entries of textAlignmentList; a selection is written back to
            // TextHorizontalAlignment.
            TextAlignment = new ApplicableWelrevelComboBoxProperty<HtAlignment>(
                            label.CaptionLabel.TextHorizontalAlignment,textAlignmentList,
                            v => label.CaptionLabel.TextHorizontalAlignment = v, 120d);
            AddProperty(TextAlignment);

            // Margin is a plain double passed through unchanged in both directions, with no range
            // set here, unlike BorderThickness below.
            Margin = new ApplicableProperty<double>(label.Margin, m => label.Margin = m);
            AddProperty(Margin);

            ForeGroundColor = new ApplicableProperty<WelrevelColor>(
                new WelrevelColor(label.CaptionLabel.Label.Color, true, true),
                v => label.CaptionLabel.Label.Color = v);
            AddProperty(ForeGroundColor);

            // The initial font combines the caption's family name, its style and weight folded by
            // ConvertFontStyle, and its size narrowed to float; the callback splits the chosen
            // FontStyle back into style and weight and copies the family name and size.
            TextFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(
                new FontFamily(label.CaptionLabel.Label.Font.Font),
                ConvertFontStyle(label.CaptionLabel.Label.Font.Style,
                                    label.CaptionLabel.Label.Font.Weight),
                                    (float)label.CaptionLabel.Label.Font.SizeInPoints), 
                v =>
                {
                    label.CaptionLabel.Label.Font.Font = v.FontFamily.Name;
                    HtFontStyle style = default(HtFontStyle);
                    HtFontweight weight = default(HtFontweight);
                    HtFont.ConvertFontStyleToHtFontStyle(v.FontStyle, out style, out weight);
                    label.CaptionLabel.Label.Font.Style = style;
                    label.CaptionLabel.Label.Font.Weight = weight;
                    label.CaptionLabel.Label.Font.SizeInPoints = v.FontSize;
                });
            AddProperty(TextFont);
            
            // The background and border colours read from and write back to the label's BackGround
            // and Border members, which are separate from the caption colour above.
            BackGroundColor = new ApplicableProperty<WelrevelColor>(
                new WelrevelColor(label.BackGround.BackColor, true, true),
                v => label.BackGround.BackColor = v);
            AddProperty(BackGroundColor);

            BorderBrushColor = new ApplicableProperty<WelrevelColor>(
                new WelrevelColor(label.Border.BorderColor, true, true),
                v => label.Border.BorderColor = v);
            AddProperty(BorderBrushColor);

            // Border thickness is edited as a WelrevelNumericalValue given MinValue 0.0 and
            // MaxValue 10.0; the callback converts the edited EditValue to double for the model,
            // so an edited 2.5 is stored as 2.5.
            var mBorderThickness = new WelrevelNumericalValue(label.Border.BorderThickness.EditValue, 0.5M, WelrevelNumericalInvalidBehavior.AutoCorrectByValidValue);
                mBorderThickness.MinValue = 0.0M;
                mBorderThickness.MaxValue = 10.0M;
                BorderThickness = new ApplicableProperty<WelrevelNumericalValue>(mBorderThickness,
                    d => label.Border.BorderThickness.EditValue = System.Convert.ToDouble(d.EditValue));
            AddProperty(BorderThickness);
        }

        /// <summary>
        /// ChangeTo System.Drawing.FontStyle
        /// </summary>
        private FontStyle ConvertFontStyle(HtFontStyle style, HtFontweight weight)
        {
            // Only Normal/Normal, Italic/Normal and Normal/Bold map to a single style; any other
            // pair, for example Italic style with Bold weight, returns Bold | Italic.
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
            else
            {
                return FontStyle.Bold | FontStyle.Italic;
            }
        }
    }
}
