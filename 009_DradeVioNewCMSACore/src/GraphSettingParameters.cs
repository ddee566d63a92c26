/*
 * Stores which graphs are displayed, whether auto-ranging is on and which category each of three
 * two-axis graphs uses, plus shrink and minimize flags, as one mutable object. ToDTO copies every
 * value into a version-2 DTO, and the static FromDTO reads a DTO back by branching on its Version
 * number and then on its concrete type. Version-1 data has no minimize value, so objects built
 * from it always get IsMinimize false. An unknown version, or a DTO whose type does not match its
 * reported version, ends in NotSupportedException.
 */
using System;
using DradeVio.NewCMSA.Core.DTO;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// grapgh設定値を保持するクラス
    /// </summary>
    public class GraphSettingParameters
    {
        /// <summary>
        /// Builds the default layout. Shrink mode and the finder image are off, the hue value and
        /// melanin Hb graphs are on, and the ITA graph and all three two-axis graphs are off.
        /// Auto-range is off, and the categories are a_L, b_L and a_b. The single argument drives
        /// both reliability-ellipse flags, so new GraphSettingParameters(true) turns on the ellipse
        /// for both the hue value and the melanin Hb graphs. Chaining to the 16-argument
        /// constructor leaves IsMinimize false.
        /// </summary>
        public GraphSettingParameters(bool isDisplayReliabilityEllipse) : this(false, false, true , true, false, false, false, false, isDisplayReliabilityEllipse, isDisplayReliabilityEllipse, false, false, false , TwoAxisGraphCategoryEnum.a_L, TwoAxisGraphCategoryEnum.b_L, TwoAxisGraphCategoryEnum.a_b, false)
        {
        }
        /// <summary>
        /// Takes every setting except the minimize flag, which is what FromDTO_V1 needs because
        /// version-1 DTOs carry no such value.
        /// </summary>
        public GraphSettingParameters(
            bool shrinkMode,
            bool isDisplayFinderImage,
            bool isDisplayHueValue,
            bool isDisplayMelaninHb,
            bool isDisplayIta,
            bool isDisplayTwoAxis1,
            bool isDisplayTwoAxis2,
            bool isDisplayTwoAxis3,
            bool isDisplayReliabilityEllipseHueValue,
            bool isDisplayReliabilityEllipseMelaninHbGraph,
            bool isAutoRangeAjustTwoAxisGraph1,
            bool isAutoRangeAjustTwoAxisGraph2,
            bool isAutoRangeAjustTwoAxisGraph3,
            TwoAxisGraphCategoryEnum twoAxis1GraphCategory,
            TwoAxisGraphCategoryEnum twoAxisGraph2Category,
            TwoAxisGraphCategoryEnum twoAxisGraph3Category
            )
        {
             this.ShrinkMode = shrinkMode;
            this.IsDisplayFInderImage = isDisplayFinderImage;
            this.IsDisplayHueValueGraph = isDisplayHueValue;
            this.IsDisplayMelaninHbGraph = isDisplayMelaninHb;
            this.IsDisplayItaGraph = isDisplayIta;
            this.IsDisplayTwoAxisGraph1 = isDisplayTwoAxis1;
            this.IsDisplayTwoAxisGraph2 = isDisplayTwoAxis2;
            this.IsDisplayTwoAxisGraph3 = isDisplayTwoAxis3;
            this.IsDisplayReliabilityEllipseHueValueGraph = isDisplayReliabilityEllipseHueValue;
            this.IsDisplayReliabilityEllipseMelaninHbGraph = isDisplayReliabilityEllipseMelaninHbGraph;
            this.IsAutoRangeAjustTwoAxisGraph1 = isAutoRangeAjustTwoAxisGraph1;
            this.IsAutoRangeAjustTwoAxisGraph2 = isAutoRangeAjustTwoAxisGraph2;
            this.IsAutoRangeAjustTwoAxisGraph3 = isAutoRangeAjustTwoAxisGraph3;
            this.TwoAxisGraph1Category = twoAxis1GraphCategory;
            this.TwoAxisGraph2Category = twoAxisGraph2Category;
            this.TwoAxisGraph3Category = twoAxisGraph3Category;
            // Set explicitly so that every object built without a minimize value, including all
            // version-1 loads, starts un-minimized.
            this.IsMinimize = false;
        }

        /// <summary>
        /// Takes the full set of settings and is the one FromDTO_V2 uses, so a ToDTO then FromDTO
        /// round trip keeps IsMinimize.
        /// </summary>
        public GraphSettingParameters(
            bool shrinkMode,
            bool isDisplayFinderImage,
            bool isDisplayHueValue,
            bool isDisplayMelaninHb,
            bool isDisplayIta,
            bool isDisplayTwoAxis1,
            bool isDisplayTwoAxis2,
            bool isDisplayTwoAxis3,
            bool isDisplayReliabilityEllipseHueValue,
            bool isDisplayReliabilityEllipseMelaninHbGraph,
            bool isAutoRangeAjustTwoAxisGraph1,
            bool isAutoRangeAjustTwoAxisGraph2,
            bool isAutoRangeAjustTwoAxisGraph3,
            TwoAxisGraphCategoryEnum twoAxis1GraphCategory,
            TwoAxisGraphCategoryEnum twoAxisGraph2Category,
            TwoAxisGraphCategoryEnum twoAxisGraph3Category,
            bool isMinimize
            )
        {
            this.ShrinkMode = shrinkMode;
            this.IsDisplayFInderImage = isDisplayFinderImage;
            this.IsDisplayHueValueGraph = isDisplayHueValue;
            this.IsDisplayMelaninHbGraph = isDisplayMelaninHb;
            this.IsDisplayItaGraph = isDisplayIta;
            this.IsDisplayTwoAxisGraph1 = isDisplayTwoAxis1;
            this.IsDisplayTwoAxisGraph2 = isDisplayTwoAxis2;
            this.IsDisplayTwoAxisGraph3 = isDisplayTwoAxis3;
            this.IsDisplayReliabilityEllipseHueValueGraph = isDisplayReliabilityEllipseHueValue;
            this.IsDisplayReliabilityEllipseMelaninHbGraph = isDisplayReliabilityEllipseMelaninHbGraph;
            this.IsAutoRangeAjustTwoAxisGraph1 = isAutoRangeAjustTwoAxisGraph1;
            this.IsAutoRangeAjustTwoAxisGraph2 = isAutoRangeAjustTwoAxisGraph2;
            this.IsAutoRangeAjustTwoAxisGraph3 = isAutoRangeAjustTwoAxisGraph3;
            this.TwoAxisGraph1Category = twoAxis1GraphCategory;
            this.TwoAxisGraph2Category = twoAxisGraph2Category;
            this.TwoAxisGraph3Category = twoAxisGraph3Category;
            this.IsMinimize = isMinimize;
        }

        /// <summary>
        /// Every property has a public setter, so settings can change after construction. A DTO
        /// made earlier by ToDTO holds the values as they were at the time of that call.
        /// </summary>
        public bool ShrinkMode { get; set; }
        public bool IsDisplayFInderImage { get; set; }
        public bool IsDisplayHueValueGraph { get; set; }
        public bool IsDisplayMelaninHbGraph { get; set; }
        public bool IsDisplayItaGraph { get; set; }
        public bool IsDisplayTwoAxisGraph1 { get; set; }
        public bool IsDisplayTwoAxisGraph2 { get; set; }
        public bool IsDisplayTwoAxisGraph3 { get; set; }
        public bool IsDisplayReliabilityEllipseHueValueGraph { get; set; }
        public bool IsDisplayReliabilityEllipseMelaninHbGraph { get; set; }
        public bool IsAutoRangeAjustTwoAxisGraph1 { get; set; }
        public bool IsAutoRangeAjustTwoAxisGraph2 { get; set; }
        public bool IsAutoRangeAjustTwoAxisGraph3 { get; set; }
        public TwoAxisGraphCategoryEnum TwoAxisGraph1Category { get; set; }
        public TwoAxisGraphCategoryEnum TwoAxisGraph2Category { get; set; }
        public TwoAxisGraphCategoryEnum TwoAxisGraph3Category { get; set; }
        public bool IsMinimize { get; set; }


        // DTOへの詰め替え
        public IGraphSettingDTO ToDTO()
        {
            // Always writes version 2, even when the object was loaded from version-1 data. The
            // arguments are positional and most are bool, so a swapped pair still compiles. The
            // order must match the GraphSetting_V2 constructor exactly.
            return new GraphSetting_V2(
                this.ShrinkMode,
                this.IsDisplayFInderImage,
                this.IsDisplayHueValueGraph,
                this.IsDisplayMelaninHbGraph,
                this.IsDisplayItaGraph,
                this.IsDisplayTwoAxisGraph1,
                this.IsDisplayTwoAxisGraph2,
                this.IsDisplayTwoAxisGraph3,
                this.IsDisplayReliabilityEllipseHueValueGraph,
                this.IsDisplayReliabilityEllipseMelaninHbGraph,
                this.IsAutoRangeAjustTwoAxisGraph1,
                this.IsAutoRangeAjustTwoAxisGraph2,
                this.IsAutoRangeAjustTwoAxisGraph3,
                this.TwoAxisGraph1Category,
                this.TwoAxisGraph2Category,
                this.TwoAxisGraph3Category,
                this.IsMinimize);
        }


        // DTOからの詰め替え
        public static GraphSettingParameters FromDTO(IGraphSettingDTO dto)
        {
            // Dispatches on the version number the DTO reports. A null dto fails here when Version
            // is read, before any branch is chosen.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    // Any version other than 1 or 2, for example 3, is rejected rather than mapped
                    // to defaults.
                    throw new NotSupportedException();
            }
        }


        public bool Equals(GraphSettingParameters other)
        {
            return this.CompareTo(other) == 0;
        }

        private int CompareTo(GraphSettingParameters others)
        {
            return 0;
        }

        private static GraphSettingParameters FromDTO_V1(IGraphSettingDTO dto)
        {
            // The type test guards against a DTO that reports version 1 but is not a
            // GraphSetting_V1. Such input falls through to the exception below instead of being
            // cast blindly.
            if (dto is GraphSetting_V1 dtoV1)
            {
                // The 16-argument constructor is used here, so the loaded object has IsMinimize
                // false.
                return new GraphSettingParameters(
                    dtoV1.ShrinkMode,
                    dtoV1.IsDisplayFinderImage,
                    dtoV1.IsDisplayHueValueGraph,
                    dtoV1.IsDisplayMelaninHbGraph,
                    dtoV1.IsDisplayItaGraph,
                    dtoV1.IsDisplayTwoAxisGraph1,
                    dtoV1.IsDisplayTwoAxisGraph2,
                    dtoV1.IsDisplayTwoAxisGraph3,
                    dtoV1.IsDisplayReliabilityEllipseHueValueGraph,
                    dtoV1.IsDisplayReliabilityEllipseMelaninHbGraph,
                    dtoV1.IsAutoRangeAjustTwoAxisGraph1,
                    dtoV1.IsAutoRangeAjustTwoAxisGraph2,
                    dtoV1.IsAutoRangeAjustTwoAxisGraph3,
                    dtoV1.TwoAxisGraph1Category,
                    dtoV1.TwoAxisGraph2Category,
                    dtoV1.TwoAxisGraph3Category);
            }
            throw new NotSupportedException();
        }
        private static GraphSettingParameters FromDTO_V2(IGraphSettingDTO dto)
        {
            // Like the version-1 path, a version-2 number on a non-GraphSetting_V2 object reaches
            // the exception instead of being read.
            if (dto is GraphSetting_V2 dtoV2)
            {
                return new GraphSettingParameters(
                    dtoV2.ShrinkMode,
                    dtoV2.IsDisplayFinderImage,
                    dtoV2.IsDisplayHueValueGraph,
                    dtoV2.IsDisplayMelaninHbGraph,
                    dtoV2.IsDisplayItaGraph,
                    dtoV2.IsDisplayTwoAxisGraph1,
                    dtoV2.IsDisplayTwoAxisGraph2,
                    dtoV2.IsDisplayTwoAxisGraph3,
                    dtoV2.IsDisplayReliabilityEllipseHueValueGraph,
                    dtoV2.IsDisplayReliabilityEllipseMelaninHbGraph,
                    dtoV2.IsAutoRangeAjustTwoAxisGraph1,
                    dtoV2.IsAutoRangeAjustTwoAxisGraph2,
                    dtoV2.IsAutoRangeAjustTwoAxisGraph3,
                    dtoV2.TwoAxisGraph1Category,
                    dtoV2.TwoAxisGraph2Category,
                    dtoV2.TwoAxisGraph3Category,
                    dtoV2.IsMinimize);
            }
            throw new NotSupportedException();
        }
    }
}
