using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// InformationLabelModelDTOクラス
    /// 情報表示ラベルモデルクラスのDTOクラス
    /// </summary>
    [JsonObject("InformationLabelModel")]
    public class InformationLabelModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IInformationLabelModelDTO
    {
        /// <summary>
        /// The fields are set from the constructor through the property setters, except the
        /// readonly ones, which are assigned directly.
        /// </summary>
        private CanvasItemCode _itemType;
        /// <summary>
        /// Readonly with a getter-only property, so the object type always stays what the source
        /// model had.
        /// </summary>
        private readonly CanvasObjectType _objectType;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        private double _minHeight_Px;
        private double _minWidth_Px;
        private double _height_Px;
        private double _width_Px;
        private IHtInformationCaptionLabelDTO _captionLabel;
        private IHtBackGroundDTO _backGround;
        private IHtBorderDTO _border;
        /// <summary>
        /// Fixed to 1 by the constructor and kept out of the JSON, so it describes this class and
        /// not the file it came from.
        /// </summary>
        private readonly int _version;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public InformationLabelModelDTO_V1() { _version = 1; }

        /// <summary>
        /// The model and its CaptionLabel, BackGround and Border must all be non-null, since ToDTO
        /// is called on each of them.
        /// </summary>
        public InformationLabelModelDTO_V1(InformationLabelModel informationLabelModel)
        {
            ItemType = informationLabelModel.ItemType;
            _objectType = informationLabelModel.ObjectType;
            ZOrder = informationLabelModel.ZOrder;
            PositionX_Px = informationLabelModel.PositionX_Px;
            PositionY_Px = informationLabelModel.PositionY_Px;
            MinHeight_Px = informationLabelModel.MinHeight_Px;
            MinWidth_Px = informationLabelModel.MinWidth_Px;
            Height_Px = informationLabelModel.Height_Px;
            Width_Px = informationLabelModel.Width_Px;
            // The caption, background and border are turned into their own DTOs, so this snapshot
            // holds DTO forms and not the live GUI objects.
            CaptionLabel = informationLabelModel.CaptionLabel.ToDTO();
            BackGround = informationLabelModel.BackGround.ToDTO();
            Border = informationLabelModel.Border.ToDTO();
            _version = 1;
        }

        /// <summary>
        /// Id: SN_NPS_009_023
        /// XmlElementName: ItemType
        /// Description: 子アイテム複数ファイル特定の為のアイテムタイプ
        /// SaveTo: DrawingFileDTO.Items[].ItemType
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), (CanvasItemCode)0)]
        public CanvasItemCode ItemType { get => _itemType; set => _itemType = value; }

        /// <summary>
        /// Id: なし
        /// XmlElementName: ObjectType
        /// Description: オブジェクト区別の為のアイテムのオブジェクト
        /// SaveTo: 保存しない
        /// </summary>
        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), (CanvasObjectType)0)]
        public CanvasObjectType ObjectType { get => _objectType; }

        /// <summary>
        /// Id: なし
        /// XmlElementName: ZOrder
        /// Description: アイテムのZオーダー
        /// SaveTo: 保存しない
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder { get => _zOrder; set => _zOrder = value; }

        /// <summary>
        /// Id: SN_NPS_009_004
        /// XmlElementName: PositionX_Px
        /// Description: アイテムのX座標位置(px単位)
        /// SaveTo: DrawingFileDTO.Items[].PositionX_Px
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get => _positionX_Px; set => _positionX_Px = value; }

        /// <summary>
        /// Id: SN_NPS_009_005
        /// XmlElementName: PositionY_Px
        /// Description: アイテムのY座標位置(px単位)
        /// SaveTo: DrawingFileDTO.Items[].PositionY_Px
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get => _positionY_Px; set => _positionY_Px = value; }

        /// <summary>
        /// Id: なし
        /// XmlElementName: MinHeight_Px
        /// Description: アイテムの文字サイズに基づく枠の最小サイズ　長さ
        /// SaveTo: 保存しない
        /// </summary>
        [JsonProperty("MinHeight_Px")]
        public double MinHeight_Px
        {
            // The setter is private, so the minimum size set from the model cannot be changed by
            // other code after construction.
            get => _minHeight_Px;
            private set => _minHeight_Px = value;
        }

        /// <summary>
        /// Id: なし
        /// XmlElementName: MinWidth_Px
        /// Description: アイテムの文字サイズに基づく枠の最小サイズ　幅
        /// SaveTo: 保存しない
        /// </summary>
        [JsonProperty("MinWidth_Px")]
        public double MinWidth_Px
        {
            // The width minimum has the same rule as the height: only this class assigns it.
            get => _minWidth_Px;
            private set => _minWidth_Px = value;
        }

        /// <summary>
        /// Id: SN_NPS_009_009
        /// XmlElementName: Height_Px
        /// Description: アイテムの高さ(px単位)
        /// SaveTo: DrawingFileDTO.Items[].Height_Px
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px
        {
            // The height is a plain read and write with no check against MinHeight_Px, so a
            // smaller value is accepted as is.
            get => _height_Px;
            set => _height_Px = value;
        }

        /// <summary>
        /// Id: SN_NPS_009_010
        /// XmlElementName: Width_Px
        /// Description: アイテムの幅(px単位)
        /// SaveTo: DrawingFileDTO.Items[].Width_Px
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px
        {
            // The width likewise is not held at or above MinWidth_Px here.
            get => _width_Px;
            set => _width_Px = value;
        }

        /// <summary>
        /// Id: なし
        /// XmlElementName: CaptionLabel
        /// Description: 情報/ 見出しラベル
        /// SaveTo: 保存しない
        /// </summary>
        [JsonProperty("CaptionLabel")]
        public IHtInformationCaptionLabelDTO CaptionLabel
        {
            get => _captionLabel;
            set => _captionLabel = value;
        }

        /// <summary>
        /// Id: なし
        /// XmlElementName: BackGround
        /// Description: 背景
        /// SaveTo: 保存しない
        /// </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get => _backGround;
            set => _backGround = value;
        }

        /// <summary>
        /// Id: SN_NPS_009_022
        /// XmlElementName: Border
        /// Description: 枠線設定パラメータ
        /// SaveTo: 保存しない
        /// </summary>
        [JsonProperty("Border")]
        public IHtBorderDTO Border
        {
            get => _border;
            set => _border = value;
        }

        /// <summary>
        /// Left out of the serialized form; the version is known only from the class that was
        /// built.
        /// </summary>
        [JsonIgnore]
        public int Version => _version;
    }
}
