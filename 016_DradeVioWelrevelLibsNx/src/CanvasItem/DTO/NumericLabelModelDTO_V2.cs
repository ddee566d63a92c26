/*
 * Serializes a NumericLabelModel to a Json.NET object named NumericLabelModel, adding a Margin
 * value to the fields the version 1 layout carries. The model constructor copies geometry,
 * z-order, wrapping, the target flag and the margin, and converts the caption, background, border
 * and numeric item setting with ToDTO. Group settings are flattened into a key list and a flag
 * list matched by index. Json.NET reads through the empty constructor and then sets each
 * JsonProperty, while the version number 2 stays out of the JSON.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    [JsonObject("NumericLabelModel")]
    public class NumericLabelModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, INumericLabelModelDTO
    {
        #region 変数

        private CanvasItemCode mItemType;
        /// <summary>
        /// Readonly and assigned only in the model constructor; after the empty constructor it
        /// holds CanvasObjectType's default value, since the getter-only ObjectType gives Json.NET
        /// no setter.
        /// </summary>
        private readonly CanvasObjectType mObjectType;
        private int mZorder;
        private double mPositionX_Px;
        private double mPositionY_Px;
        private double mMinHeight_Px;
        private double mMinWidth_Px;
        private double mHeight_Px;
        private double mWidth_Px;
        private int mTextWrapping;
        private IHtNumericCaptionLabelDTO mCaptionLabel;
        private IHtBackGroundDTO mBackGround;
        private IHtBorderDTO mBorder;
        /// <summary>
        /// Group trait keys as DTOs; index i here pairs with index i of mGroupSettingItemsValue, so
        /// both lists must be changed together.
        /// </summary>
        private List<IGroupTraitDTO> mGroupSettingItemsKey;
        private List<Boolean> mGroupSettingItemsValue;
        private INumericItemSettingDTO mNumericItem;
        private Boolean mIsTargetNode;
        /// <summary>
        /// Margin of the label, copied unchanged from NumericLabelModel.Margin in the model
        /// constructor.
        /// </summary>
        private Double mMargin;
        /// <summary>
        /// Fixed at 2 and not serialized; apart from this number, the two label DTO classes differ
        /// only by the Margin property.
        /// </summary>
        private readonly int mVersion = 2;

        #endregion
        #region helper

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public NumericLabelModelDTO_V2() { }

        /// <summary>
        /// Builds the DTO from a live model; it dereferences GroupSetting directly, so a null model
        /// or a null GroupSetting throws NullReferenceException.
        /// </summary>
        public NumericLabelModelDTO_V2(NumericLabelModel numericLabelModel)
        {
            this.ItemType = numericLabelModel.ItemType;
            // The readonly field is written here because ObjectType exposes no setter.
            this.mObjectType = numericLabelModel.ObjectType;
            this.ZOrder = numericLabelModel.ZOrder;
            this.PositionX_Px = numericLabelModel.PositionX_Px;
            this.PositionY_Px = numericLabelModel.PositionY_Px;
            // The min sizes go through private setters, open to this class and, through
            // JsonProperty, to Json.NET when reading.
            this.MinHeight_Px = numericLabelModel.MinHeight_Px;
            this.MinWidth_Px = numericLabelModel.MinWidth_Px;
            this.Height_Px = numericLabelModel.Height_Px;
            this.Width_Px = numericLabelModel.Width_Px;
            this.TextWrapping = numericLabelModel.TextWrapping;
            this.CaptionLabel = numericLabelModel.CaptionLabel.ToDTO();
            this.BackGround = numericLabelModel.BackGround.ToDTO();
            this.Border = numericLabelModel.Border.ToDTO();
            // Key order comes from GroupSetting.Keys; each key becomes a DTO through ToDTO.
            this.GroupSettingItemsKey = new List<IGroupTraitDTO>(numericLabelModel.GroupSetting.Keys.Select(item => { return item.ToDTO(); }));
            // Flags are taken in GroupSetting.Values order, which must match the key order above
            // for index i of each list to describe the same trait.
            this.GroupSettingItemsValue = new List<Boolean>(numericLabelModel.GroupSetting.Values);
            this.mNumericItem = numericLabelModel.NumericItem.ToDTO();
            this.IsTargetNode = numericLabelModel.IsTargetNode;
            // This assignment is the only step the version 1 DTO's constructor lacks; the steps
            // before it match.
            this.Margin = numericLabelModel.Margin;
        }
        #endregion


        #region プロパティ

        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType
        {
            get { return mItemType; }
            set { mItemType = value; }
        }
        /// <summary>
        /// Getter only. On read, an unknown string falls back to CanvasObjectType.Data, but the
        /// value never reaches this property through a setter.
        /// </summary>
        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Data)]
        public CanvasObjectType ObjectType => mObjectType;
        [JsonProperty("ZOrder")]
        public int ZOrder
        {
            get { return mZorder; }
            set { mZorder = value; }
        }
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px
        {
            get { return mPositionX_Px; }
            set { mPositionX_Px = value; }
        }
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px
        {
            get { return mPositionY_Px; }
            set { mPositionY_Px = value; }
        }
        [JsonProperty("MinHeight_Px")]
        public double MinHeight_Px
        {
            get { return mMinHeight_Px; }
            private set { mMinHeight_Px = value; }
        }
        [JsonProperty("MinWidth_Px")]
        public double MinWidth_Px
        {
            get { return mMinWidth_Px; }
            private set { mMinWidth_Px = value; }
        }
        [JsonProperty("Height_Px")]
        public double Height_Px
        {
            get { return mHeight_Px; }
            set { mHeight_Px = value; }
        }
        [JsonProperty("Width_Px")]
        public double Width_Px
        {
            get { return mWidth_Px; }
            set { mWidth_Px = value; }
        }
        [JsonProperty("TextWrapping")]
        public int TextWrapping
        {
            get { return mTextWrapping; }
            set { mTextWrapping = value; }
        }
        [JsonProperty("CaptionLabel")]
        public IHtNumericCaptionLabelDTO CaptionLabel
        {
            get { return mCaptionLabel; }
            set { mCaptionLabel = value; }
        }
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get { return mBackGround; }
            set { mBackGround = value; }
        }
        [JsonProperty("Border")]
        public IHtBorderDTO Border
        {
            get { return mBorder; }
            set { mBorder = value; }
        }
        [JsonProperty("GroupSettingItemsKey")]
        public List<IGroupTraitDTO> GroupSettingItemsKey
        {
            get { return mGroupSettingItemsKey; }
            set { mGroupSettingItemsKey = value; }
        }
        [JsonProperty("GroupSettingItemsValue")]
        public List<Boolean> GroupSettingItemsValue
        {
            get { return mGroupSettingItemsValue; }
            set { mGroupSettingItemsValue = value; }
        }
        [JsonProperty("NumericItem")]
        public INumericItemSettingDTO NumericItem
        {
            get { return mNumericItem; }
            set { mNumericItem = value; }
        }
        [JsonProperty("IsTargetNode")]
        public Boolean IsTargetNode
        {
            get { return mIsTargetNode; }
            set { mIsTargetNode = value; }
        }
        /// <summary>
        /// JSON written by NumericLabelModelDTO_V1 has no Margin entry, so reading such JSON into
        /// this class leaves Margin at 0.
        /// </summary>
        [JsonProperty("Margin")]
        public Double Margin
        {
            get { return mMargin; }
            set { mMargin = value; }
        }
        [JsonIgnore]
        public int Version => mVersion;


        #endregion
    }
}
