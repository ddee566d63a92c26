/*
 * Turns the display conditions in an ECR_Command or TTR_Command reply into list item codes for a
 * color space, a color difference equation and a color index. It then builds ColorListItem
 * instances for those codes and inserts them into an inspection item list or dictionary. The two
 * GetListItemCodes overloads apply the same mapping and differ only in their enum types and in
 * where the index is read from. The insert helpers either append to the caller's collection or
 * rebuild it so a new item sits right after an existing equal one; both helpers work on the
 * collections they are given and keep no state of their own.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Welrevel-7xxシリーズの共通クラス
    /// </summary>
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {

        /// <summary>
        /// A set of conditions (ECR_Command)
        /// </summary>
        /// <param name="ecrCommand">ECR_Command</param>
        /// <param name="conditionItem">Criteria Observation Condition</param>
        /// <param name="colorSpaceListItemCodeList">Color space list</param>
        /// <param name="equationListItemCode">Equation list</param>
        /// <param name="indexListItemCode">Index list</param>
        private void GetListItemCodes(ECR_Command ecrCommand,
                                      ObservationConditionItem conditionItem,
                                      out List<ListItemCode> colorSpaceListItemCodeList,
                                      out ListItemCode equationListItemCode,
                                      out ListItemCode indexListItemCode)
        {
            // All three outputs are set before any switch runs, so an unmatched color space leaves
            // an empty list and an unmatched equation or index leaves the code at 0.
            colorSpaceListItemCodeList = new List<ListItemCode>();
            equationListItemCode = 0;
            indexListItemCode = 0;

            // Each color space adds exactly three codes, in the order they are added. For example,
            // LCH yields [Lab_L, LCh_C, LCh_h], and a value with no case yields an empty list.
            switch (ecrCommand.Recv_DispCondColorSpace.Value)
            {
                case ECR_DispCondColorSpaceEnum.XYZ:
                    colorSpaceListItemCodeList.Add(ListItemCode.XYZ_X);
                    colorSpaceListItemCodeList.Add(ListItemCode.XYZ_Y);
                    colorSpaceListItemCodeList.Add(ListItemCode.XYZ_Z);
                    break;

                // Yxy reuses the XYZ_Y code for its luminance component instead of a code of its
                // own.
                case ECR_DispCondColorSpaceEnum.YXY:
                    colorSpaceListItemCodeList.Add(ListItemCode.XYZ_Y);
                    colorSpaceListItemCodeList.Add(ListItemCode.xy_x);
                    colorSpaceListItemCodeList.Add(ListItemCode.xy_y);
                    break;

                case ECR_DispCondColorSpaceEnum.LAB:
                    colorSpaceListItemCodeList.Add(ListItemCode.Lab_L);
                    colorSpaceListItemCodeList.Add(ListItemCode.Lab_a);
                    colorSpaceListItemCodeList.Add(ListItemCode.Lab_b);
                    break;

                // LCh shares Lab_L with the LAB case, so only its C and h components use
                // LCh-specific codes.
                case ECR_DispCondColorSpaceEnum.LCH:
                    colorSpaceListItemCodeList.Add(ListItemCode.Lab_L);
                    colorSpaceListItemCodeList.Add(ListItemCode.LCh_C);
                    colorSpaceListItemCodeList.Add(ListItemCode.LCh_h);
                    break;

                case ECR_DispCondColorSpaceEnum.HUNTER_LAB:
                    colorSpaceListItemCodeList.Add(ListItemCode.LabHunter_L);
                    colorSpaceListItemCodeList.Add(ListItemCode.LabHunter_a);
                    colorSpaceListItemCodeList.Add(ListItemCode.LabHunter_b);
                    break;
            }

            // The equation code is chosen independently of the color space, except for DE1976,
            // which also reads the color space.
            switch (ecrCommand.Recv_DispCondEquation.Value)
            {
                case ECR_DispCondEquationEnum.DE1976:
                    // With DE1976 and HUNTER_LAB the result is Delta_EHunter; with DE1976 and any
                    // other color space, such as LAB, it is Delta_E1976.
                    if (ecrCommand.Recv_DispCondColorSpace.Value == ECR_DispCondColorSpaceEnum.HUNTER_LAB)
                    {
                        equationListItemCode = ListItemCode.Delta_EHunter;
                    }
                    else
                    {
                        equationListItemCode = ListItemCode.Delta_E1976;
                    }
                    break;

                case ECR_DispCondEquationEnum.CMC:
                    equationListItemCode = ListItemCode.CMC_lc;
                    break;

                case ECR_DispCondEquationEnum.DE1994:
                    equationListItemCode = ListItemCode.Delta_E94;
                    break;

                case ECR_DispCondEquationEnum.DE2000:
                    equationListItemCode = ListItemCode.Delta_E00;
                    break;
            }

            // Most index choices depend on the observer and illuminant in conditionItem. When the
            // required condition is not met, the index code stays 0 rather than falling back to
            // another index.
            switch (ecrCommand.Recv_DispCondColorIndex.Value)
            {
                case ECR_DispCondColorIndexEnum.WHITENESS_E313_73:
                    // Both conditions must hold. For example, Deg2 with illuminant C gives
                    // WI_ASTM_E313_73, while Deg2 with D65 leaves the code at 0.
                    if (conditionItem.Observer == ObserverEnum.Deg2 && conditionItem.Illuminant == IlluminantEnum.C)
                    {   // Choose Whiteness_E313-73 only when 'Observer 2 'and' Light Source C 'are selected
                        indexListItemCode = ListItemCode.WI_ASTM_E313_73;
                    }
                    break;

                // Only the illuminant is checked here, and the observer is ignored. C, D50 and D65
                // each select their own code, and any other illuminant leaves the code at 0.
                case ECR_DispCondColorIndexEnum.WHITENESS_E313_96:
                    if (conditionItem.Illuminant == IlluminantEnum.C)
                    {   // Choose Whiteness_E313-96 only when 'Illuminant C' is selected
                        indexListItemCode = ListItemCode.WI_ASTM_E313_98_C;
                    }
                    else if (conditionItem.Illuminant == IlluminantEnum.D50)
                    {   // Select Whiteness_E313-96 only if 'light source D50' is selected
                        indexListItemCode = ListItemCode.WI_ASTM_E313_98_D50;
                    }
                    else if (conditionItem.Illuminant == IlluminantEnum.D65)
                    {   // Choose Whiteness_E313-96 only when 'light source D65' is selected
                        indexListItemCode = ListItemCode.WI_ASTM_E313_98_D65;
                    }
                    break;

                case ECR_DispCondColorIndexEnum.YELLOWNESS_E313_73:
                    if (conditionItem.Observer == ObserverEnum.Deg2 && conditionItem.Illuminant == IlluminantEnum.C)
                    {   // Choose Y_Tristimulus-E313-73 only if 'Observer 2 'and' Light Source C 'are selected
                        indexListItemCode = ListItemCode.YI_ASTM_E313_73;
                    }
                    break;

                case ECR_DispCondColorIndexEnum.YELLOWNESS_D1925:
                    if (conditionItem.Illuminant == IlluminantEnum.C)
                    {   // Select Y_Tristimulus-D1925 only when 'Light source C' is selected
                        indexListItemCode = ListItemCode.YI_ASTM_D1925;
                    }
                    break;

                // ISO brightness is the only index that is set whatever the observation condition
                // is.
                case ECR_DispCondColorIndexEnum.ISO_BRIGHTNESS:
                    indexListItemCode = ListItemCode.Brightness_ISO_2470;
                    break;

                // NONE and any unlisted value leave the index code at its initial 0.
                case ECR_DispCondColorIndexEnum.NONE:
                default:
                    break;
            }
        }

        /// <summary>
        /// conditional statement (TTR_Command)
        /// </summary>
        /// <param name="torCommand">TTR_Command</param>
        /// <param name="conditionItem">Criteria Observation Condition</param>
        /// <param name="colorSpaceListItemCodeList">List of different color spaces</param>
        /// <param name="equationListItemCode">Equation list</param>
        /// <param name="indexListItemCode">Index list</param>
        private void GetListItemCodes(TTR_Command torCommand,
                                      ObservationConditionItem conditionItem,
                                      out List<ListItemCode> colorSpaceListItemCodeList,
                                      out ListItemCode equationListItemCode,
                                      out ListItemCode indexListItemCode)
        {
            // The TTR reply is mapped the same way as the ECR overload above, so the two overloads
            // return matching codes for matching settings.
            colorSpaceListItemCodeList = new List<ListItemCode>();
            equationListItemCode = 0;
            indexListItemCode = 0;

            switch (torCommand.Recv_DispCondColorSpace.Value)
            {
                case TTR_DispCondColorSpaceEnum.XYZ:
                    colorSpaceListItemCodeList.Add(ListItemCode.XYZ_X);
                    colorSpaceListItemCodeList.Add(ListItemCode.XYZ_Y);
                    colorSpaceListItemCodeList.Add(ListItemCode.XYZ_Z);
                    break;

                case TTR_DispCondColorSpaceEnum.YXY:
                    colorSpaceListItemCodeList.Add(ListItemCode.XYZ_Y);
                    colorSpaceListItemCodeList.Add(ListItemCode.xy_x);
                    colorSpaceListItemCodeList.Add(ListItemCode.xy_y);
                    break;

                case TTR_DispCondColorSpaceEnum.LAB:
                    colorSpaceListItemCodeList.Add(ListItemCode.Lab_L);
                    colorSpaceListItemCodeList.Add(ListItemCode.Lab_a);
                    colorSpaceListItemCodeList.Add(ListItemCode.Lab_b);
                    break;

                case TTR_DispCondColorSpaceEnum.LCH:
                    colorSpaceListItemCodeList.Add(ListItemCode.Lab_L);
                    colorSpaceListItemCodeList.Add(ListItemCode.LCh_C);
                    colorSpaceListItemCodeList.Add(ListItemCode.LCh_h);
                    break;

                case TTR_DispCondColorSpaceEnum.HUNTER_LAB:
                    colorSpaceListItemCodeList.Add(ListItemCode.LabHunter_L);
                    colorSpaceListItemCodeList.Add(ListItemCode.LabHunter_a);
                    colorSpaceListItemCodeList.Add(ListItemCode.LabHunter_b);
                    break;
            }

            // As in the ECR overload, DE1976 is the only equation whose result depends on the
            // color space.
            switch (torCommand.Recv_DispCondEquation.Value)
            {
                case TTR_DispCondEquationEnum.DE1976:
                    if (torCommand.Recv_DispCondColorSpace.Value == TTR_DispCondColorSpaceEnum.HUNTER_LAB)
                    {
                        equationListItemCode = ListItemCode.Delta_EHunter;
                    }
                    else
                    {
                        equationListItemCode = ListItemCode.Delta_E1976;
                    }

                    break;

                case TTR_DispCondEquationEnum.CMC:
                    equationListItemCode = ListItemCode.CMC_lc;
                    break;

                case TTR_DispCondEquationEnum.DE1994:
                    equationListItemCode = ListItemCode.Delta_E94;
                    break;

                case TTR_DispCondEquationEnum.DE2000:
                    equationListItemCode = ListItemCode.Delta_E00;
                    break;
            }

            // The index comes from Recv_TargetIndex here, not from a display-condition color index
            // as in the ECR overload.
            switch (torCommand.Recv_TargetIndex.Value)
            {
                case TTR_TargetIndexEnum.WHITENESS_E313_73:
                    // Whiteness E313-73 needs both the Deg2 observer and illuminant C, or the code
                    // stays 0.
                    if (conditionItem.Observer == ObserverEnum.Deg2 && conditionItem.Illuminant == IlluminantEnum.C)
                    {   // Choose Whiteness_E313-73 only when 'Observer 2 'and' Light Source C 'are selected
                        indexListItemCode = ListItemCode.WI_ASTM_E313_73;
                    }
                    break;

                case TTR_TargetIndexEnum.WHITENESS_E313_96:
                    // The illuminant alone picks among the three codes, and any illuminant other
                    // than C, D50 or D65 leaves the code at 0.
                    if (conditionItem.Illuminant == IlluminantEnum.C)
                    {   // Choose Whiteness_E313-96 only when 'Illuminant C' is selected
                        indexListItemCode = ListItemCode.WI_ASTM_E313_98_C;
                    }
                    else if (conditionItem.Illuminant == IlluminantEnum.D50)
                    {   // Select Whiteness_E313-96 only if 'light source D50' is selected
                        indexListItemCode = ListItemCode.WI_ASTM_E313_98_D50;
                    }
                    else if (conditionItem.Illuminant == IlluminantEnum.D65)
                    {   // Choose Whiteness_E313-96 only when 'light source D65' is selected
                        indexListItemCode = ListItemCode.WI_ASTM_E313_98_D65;
                    }
                    break;

                case TTR_TargetIndexEnum.YELLOWNESS_E313_73:
                    // Yellowness E313-73 has the same Deg2 plus illuminant C requirement as
                    // whiteness E313-73.
                    if (conditionItem.Observer == ObserverEnum.Deg2 && conditionItem.Illuminant == IlluminantEnum.C)
                    {   // Choose Y_Tristimulus-E313-73 only if 'Observer 2 'and' Light Source C 'are selected
                        indexListItemCode = ListItemCode.YI_ASTM_E313_73;
                    }
                    break;

                case TTR_TargetIndexEnum.YELLOWNESS_D1925:
                    // Yellowness D1925 checks only for illuminant C and does not look at the
                    // observer.
                    if (conditionItem.Illuminant == IlluminantEnum.C)
                    {   // Select Y_Tristimulus-D1925 only when 'Light source C' is selected
                        indexListItemCode = ListItemCode.YI_ASTM_D1925;
                    }
                    break;

                case TTR_TargetIndexEnum.ISO_BRIGHTNESS:
                    indexListItemCode = ListItemCode.Brightness_ISO_2470;
                    break;

                case TTR_TargetIndexEnum.NONE:
                default:
                    break;
            }
        }

        /// <summary>
        /// Creating a ColorListItem
        /// </summary>
        /// <param name="listItemCode">ListItemCode</param>
        /// <param name="conditionItem">Standard condition</param>
        /// <param name="calcColorParameters">Standard combined parameters</param>
        /// <returns>An instance of the generated colorListItem</returns>
        private ColorListItem CreateColorListItem(ListItemCode listItemCode,
                                                  ObservationConditionItem conditionItem,
                                                  CalcColorParameterCollection calcColorParameters)
        {
            // The `as` cast yields null both when the factory returns no item and when it returns
            // a type other than ColorListItem, and either case leads to the fallback branch.
            ColorListItem item = ListItemFactory.Create(listItemCode) as ColorListItem;

            if (item != null)
            {   // Initialize an instance with CalcColorParameters
                // This copies the factory item's id, judgeability, scope and decimal digits, and
                // takes the display strings from the code. The passed conditionItem is used only
                // when the item reports that it needs an observation condition; otherwise the item
                // keeps its own. The caller's calcColorParameters replace the item's parameters.
                return new ColorListItem(item.Id,
                                         item.IsNecessaryObservationCondition() ? conditionItem : item.ObservationConditionItem,
                                         item.IsJudgeable,
                                         item.Scope,
                                         ListItemFactory.GenerateDispStringFromIDSString(listItemCode),
                                         ListItemFactory.GenerateDispStringSelectedFromIDSString(listItemCode),
                                         item.DecimalDigit,
                                         calcColorParameters,
                                         ListItemFactory.GenerateDispStringSerialPrintFromIDSString(listItemCode));
            }
            else
            {   // Create a new instance
                // In the fallback the caller's calcColorParameters are not used. Default
                // parameters for the code are built instead, the scope is fixed to EachBank, and
                // the serial print string is empty.
                return new ColorListItem((int)listItemCode,
                                         conditionItem,
                                         ListItemScope.EachBank,
                                         ListItemFactory.GenerateDispStringFromIDSString(listItemCode),
                                         ListItemFactory.GenerateDispStringSelectedFromIDSString(listItemCode),
                                         ListItemFactory.GetDefaultDecimalDigit(listItemCode),
                                         CalcColorParameterCollection.CreateDefaultAvailableParameters(listItemCode),
                                         "");
            }
        }

        /// <summary>
        /// Generates a new list of XQC_DEV_0_TOT_LIST_ITEM_LIST including the specified listItem.
        /// </summary>
        /// <param name="totalListItemList">List of inspection item list (XQC_DEV_0_TOT_LIST_ITEM_LIST)</param>
        /// <param name="listItem">For initialization when creating a new list</param>
        /// <returns>Generated new list</returns>
        private IList<IListItem> AddTotalListItemList(IList<IListItem> totalListItemList, ColorListItem listItem)
        {
            IList<IListItem> newTotalListItemList = null;
            // This query is lazy, so the Any and FirstOrDefault calls below each scan
            // totalListItemList again using listItem's Equals.
            IEnumerable<IListItem> FilterProp = totalListItemList.Where(item => listItem.Equals(item)).Select(item => item);

            // When an equal item already exists, a fresh list is built so that listItem is placed
            // right after it rather than at the end.
            if (FilterProp.Any())
            {   // If you have the same View ID (No.23179)
                newTotalListItemList = new List<IListItem>();

                foreach (IListItem listItemData in totalListItemList)
                {
                    // The comparison is made against the first matching item, so listItem is
                    // inserted after each element that equals that first match. The input list
                    // itself is left unchanged in this branch.
                    if (FilterProp.FirstOrDefault().Equals(listItemData))
                    {   // If you have the same View ID (No.23179)
                        newTotalListItemList.Add(listItemData);
                        newTotalListItemList.Add(listItem);
                    }
                    else
                    {
                        newTotalListItemList.Add(listItemData);
                    }
                }
            }
            else
            {
                // With no equal item, the caller's own list is changed in place and that same
                // reference is returned, so callers holding the original list see listItem
                // appended at the end.
                newTotalListItemList = totalListItemList;
                newTotalListItemList.Add(listItem);
            }

            // Depending on the branch, the returned list is either a new list or the argument
            // itself.
            return newTotalListItemList;
        }

        /// <summary>
        /// Generates a new XQC_DEV_0_TOT_LIST_ITEM_DIC containing the specified arguments.
        /// </summary>
        /// <param name="totalListItemDic">Inspection item list (XQC_DEV_0_TOT_LIST_ITEM_DIC)</param>
        /// <param name="listItem">For initialization when creating a new list</param>
        /// <param name="toleranceBaseData">For initialization when creating a new list</param>
        /// <returns>Generated new list</returns>
        private IDictionary<IListItem, ToleranceBaseData> AddTotalListItemDic(IDictionary<IListItem, ToleranceBaseData> totalListItemDic, ColorListItem listItem, ToleranceBaseData toleranceBaseData)
        {
            IDictionary<IListItem, ToleranceBaseData> newTotalListItemDic = null;
            // Matching uses listItem's Equals on the dictionary keys, and the lazy query is
            // scanned again by each later Any and FirstOrDefault call.
            IEnumerable<IListItem> FilterProp = totalListItemDic.Where(item => listItem.Equals(item.Key)).Select(item => item.Key);

            if (FilterProp.Any())
            {   // If you have the same View ID (No.23179)
                // Entries are copied in the source dictionary's enumeration order into a new
                // Dictionary, and the new entry is added immediately after the matching key.
                newTotalListItemDic = new Dictionary<IListItem, ToleranceBaseData>();

                foreach (var keyValue in totalListItemDic)
                {
                    // The matching key is copied with its original tolerance first, and then
                    // listItem is added with the given toleranceBaseData. The caller's dictionary
                    // is not changed in this branch.
                    if (FilterProp.FirstOrDefault().Equals(keyValue.Key))
                    {   // If you have the same View ID (No.23179)
                        newTotalListItemDic.Add(keyValue.Key, keyValue.Value);
                        newTotalListItemDic.Add(listItem, toleranceBaseData);
                    }
                    else
                    {
                        newTotalListItemDic.Add(keyValue.Key, keyValue.Value);
                    }
                }
            }
            else
            {
                // Without a match, the caller's dictionary is changed in place and returned, so it
                // gains the new entry directly.
                newTotalListItemDic = totalListItemDic;
                newTotalListItemDic.Add(listItem, toleranceBaseData);
            }

            // As with the list helper, the result is a new dictionary only when an equal key was
            // found.
            return newTotalListItemDic;
        }
    }
}
