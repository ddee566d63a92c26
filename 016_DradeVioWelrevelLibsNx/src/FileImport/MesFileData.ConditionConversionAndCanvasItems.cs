/*
 * Static helpers of MesFileData that turn integer codes read from an imported measurement file
 * into library enums, property objects and group traits, and that unpack packed color integers
 * into a Color or a "#RRGGBB" string. Each code converter is a lookup that sends codes it doesn't
 * list to a fallback value such as NoTrait, Unknown, None, NotAvailable, NonContact or Auto.
 * ConvertCanvasItemModel looks at a graph record's sub-records in a fixed order and hands the
 * whole record to the converter for the first one that is set. CheckToleranceListItem sorts list
 * item IDs into tolerance kinds by their numeric range alone.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;

using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public partial class MesFileData
    {
        /// <summary>
        /// Convert group trait
        /// </summary>
        public static GroupTrait ConvertGroupTrait(int bankInformation, int rowNum)
        {

            // bankInformation picks the trait family and rowNum picks the entry inside it. For
            // example, bank 7 with row 3 gives Geo_45_45as_DP. Bank 1 gives NoTrait whatever the
            // row is. A row the matching bank doesn't list matches none of the later bank checks
            // and ends at the final NoTrait.
            if (bankInformation == 1)
            {
                return GroupTrait.NoTrait;
            }

            if (bankInformation == 2)
            {
                if (rowNum == 0)
                {
                    return GroupTrait.Sci;
                }

                if (rowNum == 1)
                {
                    return GroupTrait.Sce;
                }
            }

            // Banks 3 and 5 give the same Full and Cut traits for rows 0 and 1. Only bank 5 adds
            // Adjust at row 2, so the bank number decides whether row 2 means anything.
            if (bankInformation == 3)
            {
                if (rowNum == 0)
                {
                    return new GroupTrait(UvCondition.Full);
                }

                if (rowNum == 1)
                {
                    return new GroupTrait(UvCondition.Cut);
                }
            }

            if (bankInformation == 4)
            {
                if (rowNum == 0)
                {
                    return new GroupTrait(OpacityBacking.WhiteBack);
                }

                if (rowNum == 1)
                {
                    return new GroupTrait(OpacityBacking.BlackBack);
                }
            }

            if (bankInformation == 5)
            {
                if (rowNum == 0)
                {
                    return new GroupTrait(UvCondition.Full);
                }

                if (rowNum == 1)
                {
                    return new GroupTrait(UvCondition.Cut);
                }

                if (rowNum == 2)
                {
                    return new GroupTrait(UvCondition.Adjust);
                }
            }

            if (bankInformation == 6)
            {
                if (rowNum == 0)
                {
                    return new GroupTrait(Geometry.Geo_ma25);
                }

                if (rowNum == 1)
                {
                    return new GroupTrait(Geometry.Geo_ma45);
                }

                if (rowNum == 2)
                {
                    return new GroupTrait(Geometry.Geo_ma75);
                }
            }

            if (bankInformation == 7)
            {
                if (rowNum == 0)
                {
                    return new GroupTrait(Geometry.Geo_45_m15as_DP);
                }

                if (rowNum == 1)
                {
                    return new GroupTrait(Geometry.Geo_45_15as_DP);
                }

                if (rowNum == 2)
                {
                    return new GroupTrait(Geometry.Geo_45_25as_DP);
                }

                if (rowNum == 3)
                {
                    return new GroupTrait(Geometry.Geo_45_45as_DP);
                }

                if (rowNum == 4)
                {
                    return new GroupTrait(Geometry.Geo_45_75as_DP);
                }

                if (rowNum == 5)
                {
                    return new GroupTrait(Geometry.Geo_45_110as_DP);
                }
            }

            // Bank 8 covers only the Left geometries at rows 0 to 5. Bank 9 repeats those six and
            // then adds the Right set from row 6 on.
            if (bankInformation == 8)
            {
                if (rowNum == 0)
                {
                    return new GroupTrait(Geometry.Geo_45_m15as_Left);
                }

                if (rowNum == 1)
                {
                    return new GroupTrait(Geometry.Geo_45_15as_Left);
                }

                if (rowNum == 2)
                {
                    return new GroupTrait(Geometry.Geo_45_25as_Left);
                }

                if (rowNum == 3)
                {
                    return new GroupTrait(Geometry.Geo_45_45as_Left);
                }

                if (rowNum == 4)
                {
                    return new GroupTrait(Geometry.Geo_45_75as_Left);
                }

                if (rowNum == 5)
                {
                    return new GroupTrait(Geometry.Geo_45_110as_Left);
                }
            }

            if (bankInformation == 9)
            {
                if (rowNum == 0)
                {
                    return new GroupTrait(Geometry.Geo_45_m15as_Left);
                }

                if (rowNum == 1)
                {
                    return new GroupTrait(Geometry.Geo_45_15as_Left);
                }

                if (rowNum == 2)
                {
                    return new GroupTrait(Geometry.Geo_45_25as_Left);
                }

                if (rowNum == 3)
                {
                    return new GroupTrait(Geometry.Geo_45_45as_Left);
                }

                if (rowNum == 4)
                {
                    return new GroupTrait(Geometry.Geo_45_75as_Left);
                }

                if (rowNum == 5)
                {
                    return new GroupTrait(Geometry.Geo_45_110as_Left);
                }

                if (rowNum == 6)
                {
                    return new GroupTrait(Geometry.Geo_45_m15as_Right);
                }

                if (rowNum == 7)
                {
                    return new GroupTrait(Geometry.Geo_45_15as_Right);
                }

                if (rowNum == 8)
                {
                    return new GroupTrait(Geometry.Geo_45_25as_Right);
                }

                if (rowNum == 9)
                {
                    return new GroupTrait(Geometry.Geo_45_45as_Right);
                }

                // The last two Right rows are matched against the FIfIdKMXYGraph and
                // FIfIdLab3DGraph constants rather than literals. Which rowNum reaches
                // Geo_45_75as_Right and Geo_45_110as_Right therefore depends on those constants'
                // values.
                if (rowNum == FIfIdKMXYGraph)
                {
                    return new GroupTrait(Geometry.Geo_45_75as_Right);
                }

                if (rowNum == FIfIdLab3DGraph)
                {
                    return new GroupTrait(Geometry.Geo_45_110as_Right);
                }
            }

            // Any bankInformation outside 1 to 9 lands here, and so does a listed bank with an
            // unlisted row.
            return GroupTrait.NoTrait;
        }

        /// <summary>
        /// Convert measured type
        /// </summary>
        public static IProperty ConvertMeasuredType(int id)
        {
            // The return type is IProperty because codes 6 to 8 give MeasurementMode values while
            // the others give MeasuredType values. Callers can't assume the result is a
            // MeasuredType. Code 3 has no case, so it gives MeasuredType.Unknown like any other
            // unlisted code.
            switch (id)
            {
                case 1:
                    return MeasuredType.Reflectance;

                case 2:
                    return MeasuredType.Transmittance;

                case 4:
                    return MeasuredType.PetriDish;

                case 5:
                    return MeasuredType.Liquid;

                case 6:
                    return MeasurementMode.COLOR_AND_GLOSS;

                case 7:
                    return MeasurementMode.COLOR_ONLY;

                case 8:
                    return MeasurementMode.GLOSS_ONLY;

                default:
                    return MeasuredType.Unknown;
            }
        }

        /// <summary>
        /// Convert specular component
        /// </summary>
        public static SpecularComponent ConvertSpecularComponent(int id)
        {
            // Only 1 and 2 are recognized. 0, negative codes and every other value give
            // NotAvailable.
            switch (id)
            {
                case 1:
                    return SpecularComponent.SCI;

                case 2:
                    return SpecularComponent.SCE;

                default:
                    return SpecularComponent.NotAvailable;
            }
        }

        /// <summary>
        /// convert measurement area
        /// </summary>
        public static MeasurementArea ConvertMeasurementArea(int id)
        {
            // The mapping can't be reversed. Codes 6 and 7 both give LAV_254mm, and codes 1 and 11
            // both give SAV_3mm. Gaps such as 9, 12 or 13 fall to Unknown.
            switch (id)
            {
                case 1:
                    return MeasurementArea.SAV_3mm;

                case 2:
                    return MeasurementArea.SAV_3_5mm;

                case 3:
                    return MeasurementArea.SAV_4mm;

                case 4:
                    return MeasurementArea.MAV_8mm;

                case 5:
                    return MeasurementArea._12mm;

                case 6:
                case 7:
                    return MeasurementArea.LAV_254mm;

                case 8:
                    return MeasurementArea.LAV_30mm;

                case 10:
                    return MeasurementArea.USAV_1_3mm;

                case 11:
                    return MeasurementArea.SAV_3mm;

                case 14:
                    return MeasurementArea._8mm;

                case 24:
                    return MeasurementArea.USAV_24mm;

                case 66:
                    return MeasurementArea._6mm;

                case 75:
                    return MeasurementArea.XUSAV_075_1mm;

                default:
                    return MeasurementArea.Unknown;
            }
        }

        /// <summary>
        /// Convert to uv condition
        /// </summary>
        public static UvCondition ConvertUvCondition(int id)
        {
            // These codes give the specific Cut400 and Cut420 variants, while ConvertGroupTrait
            // builds its traits from the plain Cut value. The two mappings are separate. 0 and any
            // code above 8 give None.
            switch (id)
            {
                case 1:
                    return UvCondition.Full;

                case 2:
                    return UvCondition.Cut400;

                case 3:
                    return UvCondition.Cut420;

                case 4:
                    return UvCondition.Cut400N;

                case 5:
                    return UvCondition.Cut400L;

                case 6:
                    return UvCondition.Cut420N;

                case 7:
                    return UvCondition.Cut420L;

                case 8:
                    return UvCondition.Adjust;

                default:
                    return UvCondition.None;
            }
        }

        /// <summary>
        /// Convert measurement method
        /// </summary>
        public static MeasurementMethod ConvertMeasurementMethod(int id)
        {
            // Only code 1 gives Contact. Code 0, negatives and every other value give NonContact,
            // so an unknown code reads as non-contact rather than as an error.
            switch (id)
            {
                case 0:
                    return MeasurementMethod.NonContact;

                case 1:
                    return MeasurementMethod.Contact;

                default:
                    return MeasurementMethod.NonContact;
            }
        }

        /// <summary>
        /// Convert mask detection
        /// </summary>
        public static MaskDetection ConvertMaskDetection(int id)
        {
            // Code 0 is listed with the default on purpose, so both an explicit 0 and any
            // unrecognized code give Auto.
            switch (id)
            {
                case 1:
                    return MaskDetection.Nc;

                case 2:
                    return MaskDetection.Mav;

                case 3:
                    return MaskDetection.Usav;

                case 0:
                default:
                    return MaskDetection.Auto;
            }
        }

        /// <summary>
        /// Convert color code to hex
        /// </summary>
        /// <param name="colorValue">color valueのグラフオブジェクトカラーコードを変換します。</param>
        /// <returns>色コードhex</returns>
        public static Color ConvertColorCodeToHex(int colorValue)
        {
            // The integer holds red in its lowest byte, green in the next and blue in the third,
            // and the highest byte is ignored. Each mask-and-shift keeps the part in 0 to 255,
            // even for a negative input, so FromArgb gets valid parts and builds an opaque color.
            // For example, 0x00336699 gives R=0x99, G=0x66 and B=0x33.
            var cr = colorValue & 0xFF;
            var cg = ((colorValue & 0xFF00) >> 8);
            var cb = ((colorValue & 0xFF0000) >> 16);
            return Color.FromArgb(cr, cg, cb);
        }

        /// <summary>
        /// Convert color code to hex (the code as the old files store it, unsigned)
        /// </summary>
        /// <param name="colorValue">color value</param>
        /// <returns>色コードhex</returns>
        public static Color ConvertColorCodeToHex(uint colorValue)
        {
            // The unchecked cast keeps the bit pattern, so a value above int.MaxValue becomes a
            // negative int instead of failing. Its top byte is masked away by the int overload in
            // any case. For example, 0xFF0000FF gives pure red, 255,0,0.
            return ConvertColorCodeToHex(unchecked((int)colorValue));
        }

        /// <summary>
        /// Convert color code to hex code
        /// </summary>
        /// <param name="colorValue">color value</param>
        /// <returns>hex color code</returns>
        public static string ConvertColorCodeToHexCode(int colorValue)
        {
            // 色に関する制御
            var cr = colorValue & 0xFF;
            // The unpacking is the same as in the int ConvertColorCodeToHex overload, so both
            // methods give the same channels for the same integer.
            var cg = ((colorValue & 0xFF00) >> 8);
            var cb = ((colorValue & 0xFF0000) >> 16);
            var color = System.Drawing.Color.FromArgb(cr, cg, cb);
            // BitConverter.ToString writes each byte as two uppercase hex digits joined by
            // hyphens, such as "99-66-33", and Replace strips the hyphens. For example, 0x00336699
            // gives "#996633".
            return "#" + BitConverter.ToString(new[] { color.R, color.G, color.B }).Replace("-", string.Empty);
        }

        /// <summary>
        /// Convert canvas item model
        /// </summary>
        public static ICanvasItemModel ConvertCanvasItemModel(
            Graph graph,
            List<IListItem> listItems,
            int bankCnt,
            ObservationConditionItem obsConditionPrimary,
            ObservationConditionItem obsConditionSecondary,
            ObservationConditionItem obsConditionTertiary,
            string path,
            DataTree dataTree,
            SessionInfo sessionInfo,
            UserDefinedInformationList userDefinedInformationRecords,
            MesFileData mesFileData,
            List<GroupTrait> groupTraits
        )
        {
            // The order of checks decides the result. When a graph record has several sub-records
            // set, only the first one in this sequence is converted and the others are ignored. A
            // null graph throws a NullReferenceException at the first member access.
            ICanvasItemModel canvasModel = null;
            if (graph.label != null)
            {
                // A label with numericalMode 0 is converted as a plain string label. Any other
                // value makes it a list-item label, which needs the list items, observation
                // conditions, user-defined records and group traits.
                canvasModel = graph.label.numericalMode == 0 ?
                                ConvertStringLabelModel(graph) :
                                ConvertListItemLabelModel(graph, listItems, bankCnt, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords, mesFileData, groupTraits);
                return canvasModel;
            }

            if (graph.kMSpectralGraph != null)
            {
                canvasModel = ConvertSpectralGraphModel(graph);
                return canvasModel;
            }

            if (graph.colorDiffGraph != null)
            {
                // Only labMode 1 selects the Delta Lab converter. Every other value, including 0,
                // selects Delta Hunter Lab.
                canvasModel = (graph.colorDiffGraph.labMode == 1) ?
                              ConvertDeltaLabGraphModel(graph, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, dataTree, sessionInfo) :
                              ConvertDeltaHunterLabGraphModel(graph, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, dataTree, sessionInfo);
                return canvasModel;
            }

            if (graph.colorAbsGraph != null)
            {
                // This test has the opposite sense to labMode. templateNumber 0 selects Lab, and
                // any nonzero template selects Hunter Lab.
                canvasModel = (graph.colorAbsGraph.templateNumber == 0) ?
                              ConvertLabGraphModel(graph, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, dataTree, sessionInfo) :
                              ConvertHunterLabGraphModel(graph, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, dataTree, sessionInfo);
                return canvasModel;
            }

            if (graph.trendGraph != null)
            {
                // statisticalOnlyMode is checked before isTrend, so a value of 1 gives a
                // statistics label whatever isTrend holds.
                if (graph.trendGraph.statisticalOnlyMode == 1)
                {
                    canvasModel = ConvertStatisticLabelModel(graph, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, userDefinedInformationRecords, mesFileData);
                    return canvasModel;
                }

                // isTrend 1 gives a trend graph. Every other value gives a histogram built from
                // the same inputs.
                canvasModel = (graph.trendGraph.isTrend == 1) ?
                            ConvertTrendGraphModel(graph, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, dataTree, sessionInfo, userDefinedInformationRecords, mesFileData) :
                            ConvertHistogramModel(graph, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, dataTree, sessionInfo, userDefinedInformationRecords, mesFileData);
                return canvasModel;
            }

            if (graph.kMXYGraph != null)
            {
                canvasModel = ConvertXyGraphModel(graph, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, dataTree, sessionInfo);
                return canvasModel;
            }

            if (graph.kMNXYGraph != null)
            {
                canvasModel = ConvertTwoAxisGraphModel(graph, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, dataTree, sessionInfo, userDefinedInformationRecords, mesFileData);
                return canvasModel;
            }

            if (graph.kMLineGraph != null)
            {
                canvasModel = ConvertLineGraphModel(graph, obsConditionPrimary, obsConditionSecondary, obsConditionTertiary, dataTree, sessionInfo, userDefinedInformationRecords, mesFileData);
                return canvasModel;
            }

            if (graph.dataListGraph != null)
            {
                canvasModel = ConvertDataListModel(graph);
                return canvasModel;
            }

            if (graph.ralleLorPseudoColor != null)
            {
                canvasModel = ConvertPseudoColorModel(graph, bankCnt, groupTraits);
                return canvasModel;
            }

            if (graph.pictureViewer != null)
            {
                canvasModel = ConvertImageObjectModel(graph, path);
                return canvasModel;
            }

            // This last branch has no early return and falls through to the shared return. A
            // record with none of the checked sub-records set comes back as null, so callers must
            // handle a null model.
            if (graph.rectGraph != null)
            {
                canvasModel = ConvertShapeRectangleModel(graph);
            }

            return canvasModel;
        }


        /// <summary>
        /// Check tolerance list item
        /// </summary>
        public static ToleranceType CheckToleranceListItem(int itemId)
        {
            // The ranges are half-open and keyed only on magnitude and sign. 100000 to 199999
            // gives EquationUpperTolerance, and -100000 to -199999 gives UpperTolerance. 200000 to
            // 299999 gives EquationLowerTolerance, and -200000 to -299999 gives LowerTolerance.
            if (itemId >= 100000 && itemId < 200000)
            {
                return ToleranceType.EquationUpperTolerance;
            }
            // At the boundaries, -100000 counts as UpperTolerance. -200000 fails the "> -200000"
            // test here and is caught by the next negative range as LowerTolerance.
            if (itemId <= -100000 && itemId > -200000)
            {
                return ToleranceType.UpperTolerance;
            }
            if (itemId >= 200000 && itemId < 300000)
            {
                return ToleranceType.EquationLowerTolerance;
            }
            if (itemId <= -200000 && itemId > -300000)
            {
                return ToleranceType.LowerTolerance;
            }
            // IDs inside plus or minus 100000, and IDs of magnitude 300000 or more, are not
            // tolerance items. For example, 300000 and -300000 both give None.
            return ToleranceType.None;
        }
    }
}
