/*
 * Captures a NumericLabelModel as a flat Json.NET object named NumericLabelModel, so a numeric
 * label on the canvas can be written out and read back. The model constructor copies position,
 * size, z-order, wrapping and the target flag, and turns the caption, background, border and
 * numeric item setting into their DTO forms through ToDTO. The group setting map is stored as two
 * parallel lists, keys and flags, which must keep the same length and order. On read, Json.NET
 * builds the object through the empty constructor and then assigns each JsonProperty.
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
    public class NumericLabelModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, INumericLabelModelDTO
    {
        #region 変数

        private CanvasItemCode mItemType;
        /// <summary>
        /// Readonly, so only a constructor can assign it; an object built through the empty
        /// constructor keeps the enum's default value here.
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
        /// Keys of the group setting, in the order GroupSetting.Keys yields them; entry i pairs
        /// with entry i of mGroupSettingItemsValue.
        /// </summary>
        private List<IGroupTraitDTO> mGroupSettingItemsKey;
        /// <summary>
        /// Flag for the group trait key at the same index; after the empty constructor both lists
        /// stay null unless the JSON supplies them.
        /// </summary>
        private List<Boolean> mGroupSettingItemsValue;
        private INumericItemSettingDTO mNumericItem;
        private Boolean mIsTargetNode;
        /// <summary>
        /// Always 1 for this class; Version is marked JsonIgnore, so these properties do not write
        /// the number.
        /// </summary>
        private readonly int mVersion = 1;

        #endregion
        #region helper

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public NumericLabelModelDTO_V1() { }

        /// <summary>
        /// Reads every value from the live model; a null model, or a null GroupSetting, throws
        /// NullReferenceException when it is first dereferenced.
        /// </summary>
        public NumericLabelModelDTO_V1(NumericLabelModel numericLabelModel)
        {
            this.ItemType = numericLabelModel.ItemType;
            // Goes straight to the field because ObjectType has no setter and the field is
            // readonly.
            this.mObjectType = numericLabelModel.ObjectType;
            this.ZOrder = numericLabelModel.ZOrder;
            this.PositionX_Px = numericLabelModel.PositionX_Px;
            this.PositionY_Px = numericLabelModel.PositionY_Px;
            // MinHeight_Px and MinWidth_Px have private setters, which this constructor can use;
            // Json.NET can also set them on read because they carry JsonProperty.
            this.MinHeight_Px = numericLabelModel.MinHeight_Px;
            this.MinWidth_Px = numericLabelModel.MinWidth_Px;
            this.Height_Px = numericLabelModel.Height_Px;
            this.Width_Px = numericLabelModel.Width_Px;
            this.TextWrapping = numericLabelModel.TextWrapping;
            this.CaptionLabel = numericLabelModel.CaptionLabel.ToDTO();
            this.BackGround = numericLabelModel.BackGround.ToDTO();
            this.Border = numericLabelModel.Border.ToDTO();
            // Converts each key with ToDTO and keeps GroupSetting's key order, which is what ties
            // a key to its flag in the next list.
            this.GroupSettingItemsKey = new List<IGroupTraitDTO>(numericLabelModel.GroupSetting.Keys.Select(item => { return item.ToDTO(); }));
            // Copies the flags in GroupSetting's value order; with two traits A and B, the lists
            // become [A', B'] and [flagA, flagB].
            this.GroupSettingItemsValue = new List<Boolean>(numericLabelModel.GroupSetting.Values);
            this.mNumericItem = numericLabelModel.NumericItem.ToDTO();
            this.IsTargetNode = numericLabelModel.IsTargetNode;
        }
        #endregion


        #region プロパティ

        /// <summary>
        /// An unrecognized or missing enum string is read as CanvasItemCode.None, through the
        /// converter's default argument.
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType
        {
            get { return mItemType; }
            set { mItemType = value; }
        }
        /// <summary>
        /// Written to the JSON, but it has no setter, so reading the JSON back cannot assign it
        /// through this property. The converter falls back to CanvasObjectType.Data.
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
        [JsonIgnore]
        public int Version => mVersion;


        #endregion
    }
}
