/*
 * Exposes a statistic label's caption font, caption colour, item and data background colours, list
 * border colour and caption visibility as editable ApplicableProperty entries registered with the
 * ApplicableBase. The constructor keeps the model, data tree and session, then builds each
 * property from the model's current values. Each property is paired with a callback that writes an
 * edited value back into the same model member it was read from. Fonts move between the model's
 * separate style and weight fields and a single System.Drawing FontStyle: ConvertFontStyle does
 * this on the way in and HtFont.ConvertFontStyleToHtFontStyle on the way out. Resume asks the
 * model to refresh its data from the kept data tree and session.
 */
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Property format of the statistic label.
    /// </summary>
    public class StatisticLabelProperty : ApplicableBase
    {
        #region Property[IT-F1074]
        /// <summary>
        /// Property[IT-F1074]
        /// </summary>
        public StatisticLabelProperty(StatisticLabelModel statisticLabel,DataTree dataTree, SessionInfo sessionInfo)
        {
            // The model, data tree and session are stored only so Resume can hand them back to the
            // model's UpdateData; the properties themselves reach the model through the callbacks
            // built in CreateStatisticLabelProperty.
            _statisticLabelModel = statisticLabel;
            _dataTree = dataTree;
            _sessionInfo = sessionInfo;
            CreateStatisticLabelProperty(statisticLabel);
        }

        public override void Suspend()
        {
        }

        /// <summary>
        /// Update Data
        /// </summary>
        public override void Resume()
        {
            // Refreshes the model against the data tree and session captured at construction; the
            // property objects built in the constructor are not recreated here.
            _statisticLabelModel.UpdateData(_dataTree, _sessionInfo);
        }
        #endregion

        /// <summary>
        /// Item Font
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STATISTIC_LABEL_TEXT_TITLE", "IDS_LIBS_NX_DATA_STATISTIC_LABEL_TEXT_TITLE_FONT")]
        public ApplicableProperty<WelrevelFont> TextFont
        {
            get;
            private set;
        }
        /// <summary>
        /// Item Color
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STATISTIC_LABEL_TEXT_TITLE", "IDS_LIBS_NX_DATA_STATISTIC_LABEL_TEXT_TITLE_COLOR")]
        public ApplicableProperty<WelrevelColor> ForeGroundColor
        {
            get;
            private set;
        }
        /// <summary>
        /// ItemBack Ground Color
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STATISTIC_LABEL_LIST_COLOR_TITLE", "IDS_LIBS_NX_DATA_STATISTIC_LABEL_LIST_COLOR_TITLE_ITEM_COLOR")]
        public ApplicableProperty<WelrevelColor> ItemBackGroundColor
        {
            get;
            private set;
        }
        /// <summary>
        /// DataBack Ground Color
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STATISTIC_LABEL_LIST_COLOR_TITLE", "IDS_LIBS_NX_DATA_STATISTIC_LABEL_LIST_COLOR_TITLE_DATA_COLOR")]
        public ApplicableProperty<WelrevelColor> DataBackGroundColor
        {
            get;
            private set;
        }
        /// <summary>
        /// Border Color
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STATISTIC_LABEL_LIST_COLOR_TITLE", "IDS_LIBS_NX_DATA_STATISTIC_LABEL_LIST_COLOR_TITLE_BORDER_COLOR")]
        public ApplicableProperty<WelrevelColor> BorderColor
        {
            get;
            private set;
        }
        /// <summary>
        /// Item Visible
        /// </summary>
        [WelrevelCategory("IDS_LIBS_NX_DATA_STATISTIC_LABEL_OPTION_TITLE", "IDS_LIBS_NX_DATA_STATISTIC_LABEL_OPTION_TITLE_DISPLAY_ITEM_VISIBLE")]
        public ApplicableProperty<bool> ItemiVisible
        {
            get;
            private set;
        }

        private StatisticLabelModel _statisticLabelModel;
        private DataTree _dataTree;
        private SessionInfo _sessionInfo;

        /// <summary>
        /// Create Statistic Label Property
        /// </summary>
        private void CreateStatisticLabelProperty(StatisticLabelModel statisticLabel)
        {
            // The initial font combines the caption's family name, its style and weight folded
            // into one FontStyle, and its point size narrowed to float; for example Italic style
            // with Normal weight at 10.5 points gives an italic 10.5f font.
            TextFont = new ApplicableProperty<WelrevelFont>(new WelrevelFont(
                new FontFamily(statisticLabel.StatisticLabelCaption.Font.Font),
                ConvertFontStyle(statisticLabel.StatisticLabelCaption.Font.Style,
                    statisticLabel.StatisticLabelCaption.Font.Weight),
                (float)statisticLabel.StatisticLabelCaption.Font.SizeInPoints), 
                v =>
                {
                    // The callback reverses the conversion: the family name is copied, the
                    // combined FontStyle is split back into separate style and weight values, and
                    // the size is written to SizeInPoints.
                    statisticLabel.StatisticLabelCaption.Font.Font = v.FontFamily.Name;
                    HtFontStyle style = default(HtFontStyle);
                    HtFontweight weight = default(HtFontweight);
                    HtFont.ConvertFontStyleToHtFontStyle(v.FontStyle, out style, out weight);
                    statisticLabel.StatisticLabelCaption.Font.Style = style;
                    statisticLabel.StatisticLabelCaption.Font.Weight = weight;
                    statisticLabel.StatisticLabelCaption.Font.SizeInPoints = v.FontSize;
                });
            AddProperty(TextFont);

            // Each colour property wraps the current model colour and writes the edited
            // WelrevelColor straight back to the member it came from; the caption colour, the item
            // and data backgrounds and the list border are four separate model members.
            ForeGroundColor = new ApplicableProperty<WelrevelColor>(
                new WelrevelColor(statisticLabel.StatisticLabelCaption.Color, true, true),
                v => statisticLabel.StatisticLabelCaption.Color = v);
            AddProperty(ForeGroundColor);

            ItemBackGroundColor = new ApplicableProperty<WelrevelColor>(
                new WelrevelColor(statisticLabel.ItemBackGround.BackColor, true, true),
                v => statisticLabel.ItemBackGround.BackColor = v);
            AddProperty(ItemBackGroundColor);

            DataBackGroundColor = new ApplicableProperty<WelrevelColor>(
                new WelrevelColor(statisticLabel.DataBackGround.BackColor, true, true),
                v => statisticLabel.DataBackGround.BackColor = v);
            AddProperty(DataBackGroundColor);

            BorderColor = new ApplicableProperty<WelrevelColor>(
                new WelrevelColor(statisticLabel.ListBorder.BorderColor, true, true),
                v => statisticLabel.ListBorder.BorderColor = v);
            AddProperty(BorderColor);

            // ItemiVisible reads and writes the caption's Visible flag, so it governs the caption
            // rather than the list colours set above.
            ItemiVisible = new ApplicableProperty<bool>(statisticLabel.StatisticLabelCaption.Visible,
                v => statisticLabel.StatisticLabelCaption.Visible = v);
            AddProperty(ItemiVisible);
        }

        /// <summary>
        /// ChangeTo System.Drawing.FontStyle
        /// </summary>
        private FontStyle ConvertFontStyle(HtFontStyle style, HtFontweight weight)
        {
            // Only three exact pairs map to a single style; every other pair, such as Italic style
            // with Bold weight, falls through to Bold | Italic. For example Normal style with Bold
            // weight returns FontStyle.Bold.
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
