/*
 * Holds the saved form of a data list canvas item in two JSON-serialisable versions: V1 has no
 * column widths and V2 adds them. When writing, each class is filled from a live DataListModel
 * through its copying constructor. When reading, Json.NET calls the parameterless constructor and
 * then sets the properties. Colour and font are turned into their own DTOs through ToDTO. The
 * Version number is never written to JSON; it comes from whichever class is constructed, so on
 * read it follows the type the serializer picked, not the file content.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// This is the old version of the DataListModel that does not contain the column widths.
    /// </summary>

    [JsonObject("DataListModel")]
    public class DataListModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IDataListModelDTO
    {
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public DataListModelDTO_V1() { _version = 1; }

        /// <summary>
        /// Copies the position, size, colour, visibility and font values of the given model; every
        /// line dereferences it, so a null model throws here.
        /// </summary>
        public DataListModelDTO_V1(DataListModel dataListModel)
        {
            ItemType = dataListModel.ItemType;
            ObjectType = dataListModel.ObjectType;
            ZOrder = dataListModel.ZOrder;
            PositionX_Px = dataListModel.PositionX_Px;
            PositionY_Px = dataListModel.PositionY_Px;
            MinHeight_Px = dataListModel.MinHeight_Px;
            MinWidth_Px = dataListModel.MinWidth_Px;
            Height_Px = dataListModel.Height_Px;
            Width_Px = dataListModel.Width_Px;
            BackGroundColor = dataListModel.BackGroundColor.ToDTO();
            AllDataVisible = dataListModel.AllDataVisible;
            DataListFont = dataListModel.DataListFont.ToDTO();
            _version = 1;
        }

        /// <summary>
        /// The enum is written by name through the converter, which receives the enum's zero value
        /// as its argument.
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), default(CanvasItemCode))]
        public CanvasItemCode ItemType { get; set; }

        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), default(CanvasObjectType))]
        public CanvasObjectType ObjectType { get; }

        [JsonProperty("ZOrder")]
        public int ZOrder { get; set; } = 0;

        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get; set; } = 0;

        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get; set; } = 0;

        /// <summary>
        /// The setter is private, but the JsonProperty attribute lets Json.NET still assign it on
        /// read; otherwise only the copying constructor sets it.
        /// </summary>
        [JsonProperty("MinHeight_Px")]
        public double MinHeight_Px { get; private set; } = 0;

        [JsonProperty("MinWidth_Px")]
        public double MinWidth_Px { get; private set; } = 0;

        [JsonProperty("Height_Px")]
        public double Height_Px { get; set; } = 0;

        [JsonProperty("Width_Px")]
        public double Width_Px { get; set; } = 0;

        [JsonProperty("BackGroundColor")]
        public IHtBackGroundDTO BackGroundColor { get; set; } = null;

        [JsonProperty("AllDataVisible")]
        public bool AllDataVisible { get; set; } = false;

        [JsonProperty("DataListFont")]
        public IHtFontDTO DataListFont { get; set; } = null;

        /// <summary>
        /// Not part of the JSON; both constructors of this class set 1, so the value reflects the
        /// class chosen rather than anything read.
        /// </summary>
        [JsonIgnore]
        public int Version { get => _version; }
        private readonly int _version;
    }

    /// <summary>
    /// Same fields and JSON object name as V1 plus ColumnWidthValueList, with Version 2.
    /// </summary>
    [JsonObject("DataListModel")]
    public class DataListModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, IDataListModelDTO
    {
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public DataListModelDTO_V2() { _version = 2; }

        /// <summary>
        /// Performs the same copying as the V1 constructor, then reads the column widths; a null
        /// ColumnWidthList would throw in the loop below.
        /// </summary>
        public DataListModelDTO_V2(DataListModel dataListModel)
        {
            ItemType = dataListModel.ItemType;
            ObjectType = dataListModel.ObjectType;
            ZOrder = dataListModel.ZOrder;
            PositionX_Px = dataListModel.PositionX_Px;
            PositionY_Px = dataListModel.PositionY_Px;
            MinHeight_Px = dataListModel.MinHeight_Px;
            MinWidth_Px = dataListModel.MinWidth_Px;
            Height_Px = dataListModel.Height_Px;
            Width_Px = dataListModel.Width_Px;
            BackGroundColor = dataListModel.BackGroundColor.ToDTO();
            AllDataVisible = dataListModel.AllDataVisible;
            DataListFont = dataListModel.DataListFont.ToDTO();

            // The widths are walked in ColumnWidthList order, so list positions line up with
            // column positions.
            List<double> dgLengthVals = new List<double>();
            List<DataGridLengthUnitType> dgLengthTypes = new List<DataGridLengthUnitType>();
            foreach (var item in dataListModel.ColumnWidthList)
            {
                dgLengthVals.Add(item.Value);
                dgLengthTypes.Add(item.UnitType);
            }
            // Only the numeric part of each width is stored: columns of 120 pixels and 2 star give
            // [120, 2].
            ColumnWidthValueList = dgLengthVals;
            _version = 2;
        }

        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), default(CanvasItemCode))]
        public CanvasItemCode ItemType { get; set; }

        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), default(CanvasObjectType))]
        public CanvasObjectType ObjectType { get; }

        [JsonProperty("ZOrder")]
        public int ZOrder { get; set; } = 0;

        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get; set; } = 0;

        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get; set; } = 0;

        [JsonProperty("MinHeight_Px")]
        public double MinHeight_Px { get; private set; } = 0;

        [JsonProperty("MinWidth_Px")]
        public double MinWidth_Px { get; private set; } = 0;

        [JsonProperty("Height_Px")]
        public double Height_Px { get; set; } = 0;

        [JsonProperty("Width_Px")]
        public double Width_Px { get; set; } = 0;

        [JsonProperty("BackGroundColor")]
        public IHtBackGroundDTO BackGroundColor { get; set; } = null;

        [JsonProperty("AllDataVisible")]
        public bool AllDataVisible { get; set; } = false;

        [JsonProperty("DataListFont")]
        public IHtFontDTO DataListFont { get; set; } = null;

        /// <summary>
        /// Defaults to null, so a V2 JSON without this key leaves it null rather than empty.
        /// </summary>
        [JsonProperty("ColumnWidthValueList")]
        public List<double> ColumnWidthValueList { get; set; } = null;

        [JsonIgnore]
        public int Version { get => _version; }
        private readonly int _version;
    }
}
