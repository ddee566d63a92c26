/*
 * Models a canvas text label, holding its position, size, caption, font, background, border and
 * margin, and loading and saving them as versioned data objects. Every instance starts from fixed
 * defaults set in the constructor. FromDTO picks a loader by version, overwrites geometry and
 * appearance from the data, then translates the caption text. Saving always produces version 2, so
 * a label read from version 1 data is written back as version 2 with a margin of zero.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using Color = System.Drawing.Color;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class StringLabelModel : ICanvasItemModel
    {
        /// <summary>
        /// Lower size bounds in pixels, copied into MinWidth_Px and MinHeight_Px by the
        /// constructor; those setters are private, so the values stay fixed for the instance.
        /// </summary>
        private static readonly int MIN_WIDTH = 10;
        private static readonly int MIN_HEIGHT = 10;

        public event EventHandler CallUpdateValue;

        public StringLabelModel()
        {
            // An empty handler keeps the event non-null, so UpdateData can invoke it directly
            // without a null check.
            CallUpdateValue += (sender, e) => { };
            ItemType = CanvasItemCode.StringLabel;
            ObjectType = CanvasObjectType.Shape;
            MinHeight_Px = MIN_HEIGHT;
            MinWidth_Px = MIN_WIDTH;

            // These three objects must exist before SetPropertyData runs, because it writes into
            // them.
            CaptionLabel = new HtStringCaptionLabel();
            BackGround = new HtBackGround();
            Border = new HtBorder();

            SetPropertyData();
        }

        public CanvasItemCode ItemType { get; }
        public CanvasObjectType ObjectType { get; }
        public int ZOrder { get; set; }
        public double PositionX_Px { get; set; }
        public double PositionY_Px { get; set; }

        public double MinHeight_Px { get; private set; }
        public double MinWidth_Px { get; private set; }

        public double Height_Px { get; set; }
        public double Width_Px { get; set; }

        public HtStringCaptionLabel CaptionLabel { get; }

        public int TextWrapping { get; set; }

        public HtBackGround BackGround { get; set; }
        public HtBorder Border { get; set; }

        public double Margin { get; set; } = 0;

        /// <summary>
        /// A null dto throws InvalidReadDataApplicationException, versions 1 and 2 are handled, and
        /// any other version throws NotImplementedException. The version must match the concrete
        /// DTO class, because each loader casts and throws if the cast fails.
        /// </summary>
        public static StringLabelModel FromDTO(IStringLabelModelDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(typeof(StringLabelModelDTO_V2).Name, "");
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        private static StringLabelModel FromDTO_V1(IStringLabelModelDTO dto)
        {
            StringLabelModelDTO_V1 dtoV1 = dto as StringLabelModelDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException(typeof(StringLabelModelDTO_V1).Name, "");
            }

            StringLabelModel model = new StringLabelModel();
            model.SetCanvasItemInfoProperties(dtoV1.ZOrder, dtoV1.PositionX_Px, dtoV1.PositionY_Px, dtoV1.Height_Px,
                dtoV1.Width_Px);

            model.TextWrapping = dtoV1.TextWrapping;

            // CaptionLabel has no setter, so loaded settings are applied through CopyFrom on the
            // instances the constructor created.
            model.CaptionLabel.CopyFrom(HtStringCaptionLabel.FromDTO(dtoV1.CaptionLabel));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(dtoV1.BackGround));
            model.Border.CopyFrom(HtBorder.FromDTO(dtoV1.Border));
            // Margin is not read from version 1 data and is set to zero.
            model.Margin = 0;

            // The loaded caption text goes through TheGlobalization.Default.T, as the default text
            // does in the constructor.
            model.CaptionLabel.Label.Text = TheGlobalization.Default.T(model.CaptionLabel.Label.Text);
            return model;
        }

        /// <summary>
        /// Same steps as FromDTO_V1, except that Margin is read from the data.
        /// </summary>
        private static StringLabelModel FromDTO_V2(IStringLabelModelDTO dto)
        {
            StringLabelModelDTO_V2 dtoV2 = dto as StringLabelModelDTO_V2;
            if (dtoV2 == null)
            {
                throw new InvalidReadDataApplicationException(typeof(StringLabelModelDTO_V1).Name, "");
            }

            StringLabelModel model = new StringLabelModel();
            model.SetCanvasItemInfoProperties(dtoV2.ZOrder, dtoV2.PositionX_Px, dtoV2.PositionY_Px, dtoV2.Height_Px,
                dtoV2.Width_Px);

            model.TextWrapping = dtoV2.TextWrapping;

            model.CaptionLabel.CopyFrom(HtStringCaptionLabel.FromDTO(dtoV2.CaptionLabel));
            model.BackGround.CopyFrom(HtBackGround.FromDTO(dtoV2.BackGround));
            model.Border.CopyFrom(HtBorder.FromDTO(dtoV2.Border));
            model.Margin = dtoV2.Margin;

            model.CaptionLabel.Label.Text = TheGlobalization.Default.T(model.CaptionLabel.Label.Text);
            return model;
        }

        /// <summary>
        /// Both methods return a new StringLabelModelDTO_V2, so the output is version 2 whatever
        /// version was loaded.
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            return new StringLabelModelDTO_V2(this);
        }

        public IStringLabelModelDTO ToDTO()
        {
            return new StringLabelModelDTO_V2(this);
        }

        /// <summary>
        /// Sets the default look: a translated sample caption in black, centred, 15 point normal
        /// style in the default font's name, with a transparent background and border and a border
        /// thickness of 1.0.
        /// </summary>
        private void SetPropertyData()
        {
            CaptionLabel.Label.Text = TheGlobalization.Default.T("StringLabel Sample");
            CaptionLabel.Label.Color = Color.Black;
            CaptionLabel.Label.Visible = true;
            CaptionLabel.TextHorizontalAlignment = HtAlignment.Center;

            CaptionLabel.Label.Font.SizeInPoints = 15;
            CaptionLabel.Label.Font.Style = HtFontStyle.Normal;
            var defaultFonmt = WelrevelFont.GetDefaultFont();
            CaptionLabel.Label.Font.Font = defaultFonmt.Name;

            BackGround.BackColor = Color.Transparent;
            Border.BorderColor = Color.Transparent;
            Border.BorderThickness.EditValue = 1.0;
        }

        /// <summary>
        /// Both arguments are ignored; this only raises CallUpdateValue, so any refresh work lives
        /// in the event's subscribers.
        /// </summary>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            CallUpdateValue(this, new EventArgs());
        }

        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData,
            Evaluation averageData)
        {
        }

        public void SetCenterValue(Evaluation selectedMeasData)
        {
        }

        /// <summary>
        /// Assigns z-order, position and size as given, with no check against MinWidth_Px or
        /// MinHeight_Px.
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px,
            double width_Px)
        {
            ZOrder = zOrder;
            PositionX_Px = positionX_Px;
            PositionY_Px = positionY_Px;
            Height_Px = height_Px;
            Width_Px = width_Px;
        }
    }
}
