/*
 * Carries the settings of a numeric canvas item, namely a list item, a measurement type and a
 * display item, as a Json.NET object named NumericItemSetting. The constructor turns the live list
 * item into its DTO form, and the version number is kept out of the JSON.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    [JsonObject("NumericItemSetting")]
    public class NumericItemSettingDTO_V1 : INumericItemSettingDTO, IWelrevelSerializable
    {
        #region 変数


        private IListItemDTO mListItem;
        private MeasurementType mMeasurementType;
        private DisplayItemEnum mDisplayItem;
        /// <summary>
        /// Fixed at 1 for this class and exposed only through Version, which is marked JsonIgnore.
        /// </summary>
        private readonly int mVersion = 1;
        #endregion
        #region helper

        public NumericItemSettingDTO_V1(IListItem listItem, MeasurementType measurementType, DisplayItemEnum displayItem)
        {
            // A null list item leaves ListItem null without calling ToIListItemDTO.
            this.ListItem = listItem?.ToIListItemDTO() ?? null;
            this.MeasurementType = measurementType;
            this.DisplayItem = displayItem;
        }
        #endregion


        #region プロパティ

        [JsonProperty("ListItem")]
        public IListItemDTO ListItem
        {
            get { return mListItem; }
            set { mListItem = value; }
        }
        [JsonProperty("MeasurementType")]
        public MeasurementType MeasurementType
        {
            get { return mMeasurementType; }
            set { mMeasurementType = value; }
        }
        [JsonProperty("DisplayItem")]
        public DisplayItemEnum DisplayItem
        {
            get { return mDisplayItem; }
            set { mDisplayItem = value; }
        }
        [JsonIgnore]
        public int Version => mVersion;


        #endregion
    }
}
