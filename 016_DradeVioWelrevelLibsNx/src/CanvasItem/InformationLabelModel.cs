/*
 * Backs an information label on the canvas: a positioned, sized box with caption, background and
 * border styling, whose text shows the running program's version. The constructor builds the style
 * parts and then fills them with defaults. FromDTO starts from such a default model and copies
 * saved geometry and styles over it, while ToDTO and ToICanvasItemModelDTO save through
 * InformationLabelModelDTO_V1. Each UpdateData call rebuilds InformationValue from the
 * executable's product version, reformatted by ConvertVersionInfoForRALLELOR, and then raises
 * CallUpdateValue so listeners can read the new text.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class InformationLabelModel : ICanvasItemModel
                                           , ICanvasItemInformationDisplayItemSettings
    {
        #region --- Private constants ---
        /// <summary>
        /// These are only copied into MinHeight_Px and MinWidth_Px by the constructor; those
        /// properties have private setters and FromDTO does not restore them.
        /// </summary>
        private static readonly int MIN_WIDTH = 10;
        private static readonly int MIN_HEIGHT = 10;
        #endregion --- Private constants ---

        #region --- Private field ---

        /// <summary>
        /// Starts with an empty handler so UpdateData can invoke it without a null check, even when
        /// nothing has subscribed.
        /// </summary>
        private EventHandler CallUpdateValueEvent = (sender, e) => { };
        private readonly CanvasItemCode _itemType = CanvasItemCode.InformationLabel;
        private readonly CanvasObjectType _objectType = CanvasObjectType.Data;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        private double _minHeight_Px;
        private double _minWidth_Px;
        private double _height_Px;
        private double _width_Px;
        private HtInformationCaptionLabel _captionLabel;
        private HtBackGround _backGround;
        private HtBorder _border;
        private string informationValue;
        private InformationDisplayItem _InformationDisplayItem;
        #endregion --- Private field ---
        #region --- Public method ---
        /// <summary>
        /// The style objects must exist before SetPropertyData runs, because it writes into them
        /// rather than creating them.
        /// </summary>
        public InformationLabelModel()
        {
            this.MinHeight_Px = MIN_HEIGHT;
            this.MinWidth_Px = MIN_WIDTH;
            this.CaptionLabel = new HtInformationCaptionLabel();
            this.BackGround = new HtBackGround();
            this.Border = new HtBorder();
            this.InformationDisplay = new InformationDisplayItem();
            SetPropertyData();
        }

        /// <summary>
        /// The custom accessors route subscriptions to the private delegate field, which UpdateData
        /// invokes directly.
        /// </summary>
        public event EventHandler CallUpdateValue
        {
            add { this.CallUpdateValueEvent += value; }
            remove { this.CallUpdateValueEvent -= value; }
        }

        #endregion --- Public method ---

        #region --- public property ---

        public CanvasItemCode ItemType { get => this._itemType; }
        public CanvasObjectType ObjectType { get => this._objectType; }
        public int ZOrder { get => this._zOrder; set => this._zOrder = value; }
        public double PositionX_Px { get => this._positionX_Px; set => this._positionX_Px = value; }
        public double PositionY_Px { get => this._positionY_Px; set => this._positionY_Px = value; }
        public double MinHeight_Px { get => this._minHeight_Px; private set => this._minHeight_Px = value; }
        public double MinWidth_Px { get => this._minWidth_Px; private set => this._minWidth_Px = value; }
        public double Height_Px { get => this._height_Px; set => this._height_Px = value; }
        public double Width_Px { get => this._width_Px; set => this._width_Px = value; }
        public HtInformationCaptionLabel CaptionLabel { get => this._captionLabel; set => this._captionLabel = value; }
        public HtBackGround BackGround { get => this._backGround; set => this._backGround = value; }
        public HtBorder Border { get => this._border; set => this._border = value; }
        /// <summary>
        /// Display text; it stays unset until the first UpdateData call.
        /// </summary>
        public string InformationValue { get => this.informationValue; set => informationValue = value; }
        public InformationDisplayItem InformationDisplay { get => this._InformationDisplayItem; set => this._InformationDisplayItem = value; }


        #endregion --- public property ---

        #region --- public method ---
        /// <summary>
        /// Reads only version 1. A null DTO throws InvalidReadDataApplicationException, and any
        /// other version throws NotImplementedException.
        /// </summary>
        public static InformationLabelModel FromDTO(IInformationLabelModelDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("dto", "");
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }
        /// <summary>
        /// Both save methods build the same version-1 DTO from this model; this one returns it
        /// under the general canvas-item interface.
        /// </summary>
        public ICanvasItemModelDTO ToICanvasItemModelDTO()
        {
            return new InformationLabelModelDTO_V1(this);
        }

        public IInformationLabelModelDTO ToDTO()
        {
            return new InformationLabelModelDTO_V1(this);
        }
        #endregion --- public method ---

        #region --- Implements the ICanvasItemInformationDisplayItemSettings interface ---

        public InformationDisplayItem GetInformationDisplayItem()
        {
            return this.InformationDisplay;
        }
        #endregion --- Implements the ICanvasItemInformationDisplayItemSettings interface ---

        #region --- Implements the ICanvasItemModel interface ---
        /// <summary>
        /// Both arguments are ignored, because the text depends only on the display item and the
        /// executable's version. The value is set before the event fires, so handlers see the new
        /// text.
        /// </summary>
        public void UpdateData(DataTree dataTree, SessionInfo sessionInfo)
        {
            SetInformationDisplay();
            this.CallUpdateValueEvent(this, new System.EventArgs());
        }
        /// <summary>
        /// Evaluation data has no effect on this item, so this method and SetCenterValue do
        /// nothing.
        /// </summary>
        public void UpdateEvaluations(List<Evaluation> checkedMeasData, List<Evaluation> selectedMeasData, Evaluation averageData)
        {
        }
        public void SetCenterValue(Evaluation selectedMeasData)
        {
        }

        #endregion --- Implements the ICanvasItemModel interface ---

        #region --- Private method ---
        /// <summary>
        /// The style parts are copied into the instances the constructor created instead of
        /// replacing them. The display item stays at its constructor default of SoftwareVersion.
        /// </summary>
        private static InformationLabelModel FromDTO_V1(IInformationLabelModelDTO dto)
        {
            if (!(dto is InformationLabelModelDTO_V1 vto))
            {
                throw new InvalidReadDataApplicationException("vto", "");
            }
            InformationLabelModel informationLabelModel = new InformationLabelModel();
            informationLabelModel.SetCanvasItemInfoProperties(vto.ZOrder, vto.PositionX_Px, vto.PositionY_Px, vto.Height_Px, vto.Width_Px);
            informationLabelModel.CaptionLabel.CopyFrom(HtInformationCaptionLabel.FromDTO(vto.CaptionLabel));
            informationLabelModel.BackGround.CopyFrom(HtBackGround.FromDTO(vto.BackGround));
            informationLabelModel.Border.CopyFrom(HtBorder.FromDTO(vto.Border));
            return informationLabelModel;
        }
        /// <summary>
        /// Default look: a centred, black, 15-point caption in the default font, with a transparent
        /// background and a transparent border of thickness 1.
        /// </summary>
        private void SetPropertyData()
        {
            this.CaptionLabel.Label.Text = TheGlobalization.Default.T(IDString.Capttion_SoftwareVersion);
            this.CaptionLabel.Label.Color = Color.Black;
            this.CaptionLabel.Label.Visible = true;
            this.CaptionLabel.TextHorizontalAlignment = HtHorizontalAlignment.Center;
            this.CaptionLabel.Label.Font.SizeInPoints = 15;
            this.CaptionLabel.Label.Font.Style = HtFontStyle.Normal;
            this.CaptionLabel.Label.Font.Font = WelrevelFont.GetDefaultFont().Name;
            this.BackGround.BackColor = Color.Transparent;
            this.Border.BorderColor = Color.Transparent;
            this.Border.BorderThickness.EditValue = 1;
        }
        private void SetInformationDisplay()
        {
            // The version is read from the file named by the app domain's friendly name in the
            // application's base directory, so it depends on that name matching the executable.
            var fv = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.FriendlyName));
            var win_version = fv.ProductVersion;
            var rallelor_version = ConvertVersionInfoForRALLELOR(win_version);
            // Both branches build the text as the caption, " : ", the version-value prefix and the
            // converted version.
            if (this.InformationDisplay.InformationItem == InformationItemEnum.SoftwareVersion)
            {
                this.InformationValue = TheGlobalization.Default.T(IDString.Capttion_SoftwareVersion) + " : " + TheGlobalization.Default.T(IDString.Capttion_VersionValue) + rallelor_version;
            }
            else
            {
                this.InformationValue = TheGlobalization.Default.T(IDString.Capttion_SoftwareVersion) + " : " + TheGlobalization.Default.T(IDString.Capttion_VersionValue) + rallelor_version;
            }
        }
        private string ConvertVersionInfoForRALLELOR(string win_version)
        {
            try
            {
                //Convert into RALLELOR format
                string[] rallelor_arr = win_version.Split('.');
                string rallelor_version_1 = rallelor_arr[0] + "." + rallelor_arr[1] + rallelor_arr[2] + ".";
                string rallelor_version_2 = rallelor_arr[3].PadLeft(4, '0');
                return rallelor_version_1 + rallelor_version_2;
            }
            catch (Exception e)
            {
                // Reached when the input has fewer than four parts or is null; the error is logged
                // and the input is returned unchanged.
                TheLogger.Error(e.Message, "Nx.CanvasItem", "InformationLabelModel/ConvertVersionInfoForRALLELOR", 264);
                return win_version;
            }
        }
        /// <summary>
        /// Used only by FromDTO_V1 to restore saved geometry; the minimum sizes are not part of it.
        /// </summary>
        private void SetCanvasItemInfoProperties(int zOrder, double positionX_Px, double positionY_Px, double height_Px, double width_Px)
        {
            this.ZOrder = zOrder;
            this.PositionX_Px = positionX_Px;
            this.PositionY_Px = positionY_Px;
            this.Height_Px = height_Px;
            this.Width_Px = width_Px;
        }


        #endregion --- Private method ---
    }
}
