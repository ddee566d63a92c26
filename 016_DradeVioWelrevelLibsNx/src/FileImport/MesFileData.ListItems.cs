/*
 * Turns a numeric item ID read from a measurement file into a list item built by ListItemFactory,
 * then fills that item from the observation conditions passed in and from the file's settings.
 * CreateListItem strips the 100000 or 200000 offset from the ID and picks a branch by the
 * remaining range or exact value. It may hand off to CreateSignalColorIndex, which copies one
 * optional tolerance into a signal color item, or to SetUserDefInfo, which finds or adds a record
 * by title in the shared userDefinedInformationRecords list. That list is changed in place, so a
 * record added by one call is found by later calls. Several IDs leave the result null.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using System.Linq;


namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public partial class MesFileData
    {
        /// <summary>
        /// リストアイテム作成
        /// </summary>
        /// <param name="itemId">項目ID</param>
        /// <param name="obsConditionPrimary">１次観測条件</param>
        /// <param name="obsConditionSecondary">２次観測条件</param>
        /// <param name="obsConditionTertiary">３次観測条件</param>
        /// <param name="userDefinedInformationRecords">IFデータフィールド（ill等）</param>
        /// <param name="mesFileData">Mesファイルデータ</param>
        /// <returns>リストアイテム</returns>
        public static IListItem CreateListItem(
            int itemId,
            ObservationConditionItem obsConditionPrimary,
            ObservationConditionItem obsConditionSecondary,
            ObservationConditionItem obsConditionTertiary,
            UserDefinedInformationList userDefinedInformationRecords,
            MesFileData mesFileData)
        {
            // Stays null for IDs that no branch fills: 1005, 2022 to 2024, signal color IDs with
            // no qualifying tolerance, and codes in the 40000 bands for which IsUserEquation is
            // true.
            IListItem result = null;

            // Strips one outer offset so both signs fold onto the same inner ID: 110500 becomes
            // 10500 and -210500 becomes -10500. Only one offset is removed, and IDs of 300000 or
            // more, or -300000 or less, pass through unchanged.
            if (
            (itemId >= 100000) && (itemId < 200000))
            {
                itemId = itemId - 100000;
            }
            else if (
                (itemId <= -100000) && (itemId > -200000))
            {
                itemId = itemId + 100000;
            }
            else if (
                (itemId >= 200000) && (itemId < 300000))
            {
                itemId = itemId - 200000;
            }
            else if (
                (itemId <= -200000) && (itemId > -300000))
            {
                itemId = itemId + 200000;
            }

            // Lowers 11221, 21221 and 31221 by 100 to 11121, 21121 and 31121 before the band
            // checks, so each builds item code 1121 like those IDs do. The negative forms are not
            // remapped.
            switch (itemId)
            {

                case 11221:
                case 21221:
                case 31221:
                    itemId = itemId - 100;
                    break;
            }

            // In the 10000 band the item code is the ID minus 10000, so 10500 gives code 500, and
            // single-condition color items get the primary condition. Multi-condition items get no
            // conditions in this band.
            if ((itemId >= 10000) && (itemId < 20000))
            {
                result = ListItemFactory.Create((ListItemCode)(itemId - 10000));
                if (result is ICalcColorListItem colorListItem)
                {
                    SetObservableCondition(colorListItem, obsConditionPrimary);
                }
            }
            else if (
                (itemId <= -10000) && (itemId > -20000))
            {
                // Negative IDs add the band back, so -10500 gives code -500; the sign carries into
                // the ListItemCode.
                result = ListItemFactory.Create((ListItemCode)(itemId + 10000));
                if (result is ICalcColorListItem colorListItem)
                {
                    SetObservableCondition(colorListItem, obsConditionPrimary);
                }
            }
            else if ((itemId >= 20000) && (itemId < 30000))
            {
                result = ListItemFactory.Create((ListItemCode)(itemId - 20000));
                // The 20000 band gives the secondary condition to single-condition color items. A
                // multi-condition item instead gets the primary condition in its primary slot and
                // the secondary condition in its secondary slot, with observer and illuminant each
                // copied.
                if (result is ICalcColorListItem)
                {
                    SetObservableCondition((ICalcColorListItem)result, obsConditionSecondary);
                }
                else if (result is IMultiConditionColorListItem)
                {
                    ((IMultiConditionColorListItem)result).PrimaryObservationConditionItem.Observer = obsConditionPrimary.Observer;
                    ((IMultiConditionColorListItem)result).PrimaryObservationConditionItem.Illuminant = obsConditionPrimary.Illuminant;
                    ((IMultiConditionColorListItem)result).SecondaryObservationConditionItem.Observer = obsConditionSecondary.Observer;
                    ((IMultiConditionColorListItem)result).SecondaryObservationConditionItem.Illuminant = obsConditionSecondary.Illuminant;
                }
            }
            else if ((itemId <= -20000) && (itemId > -30000))
            {
                result = ListItemFactory.Create((ListItemCode)(itemId + 20000));
                if (result is ICalcColorListItem)
                {
                    SetObservableCondition(((ICalcColorListItem)result), obsConditionSecondary);
                }
                else if (result is IMultiConditionColorListItem)
                {
                    ((IMultiConditionColorListItem)result).PrimaryObservationConditionItem.Observer = obsConditionPrimary.Observer;
                    ((IMultiConditionColorListItem)result).PrimaryObservationConditionItem.Illuminant = obsConditionPrimary.Illuminant;
                    ((IMultiConditionColorListItem)result).SecondaryObservationConditionItem.Observer = obsConditionSecondary.Observer;
                    ((IMultiConditionColorListItem)result).SecondaryObservationConditionItem.Illuminant = obsConditionSecondary.Illuminant;
                }
            }
            else if ((itemId >= 30000) && (itemId < 40000))
            {
                // Mirrors the 20000 band, but the tertiary condition goes to single-condition
                // items and into the secondary slot of multi-condition items, whose primary slot
                // still takes the primary condition.
                result = ListItemFactory.Create((ListItemCode)(itemId - 30000));
                if (result is ICalcColorListItem)
                {
                    SetObservableCondition((ICalcColorListItem)result, obsConditionTertiary);
                }
                else if (result is IMultiConditionColorListItem)
                {
                    ((IMultiConditionColorListItem)result).PrimaryObservationConditionItem.Observer = obsConditionPrimary.Observer;
                    ((IMultiConditionColorListItem)result).PrimaryObservationConditionItem.Illuminant = obsConditionPrimary.Illuminant;
                    ((IMultiConditionColorListItem)result).SecondaryObservationConditionItem.Observer = obsConditionTertiary.Observer;
                    ((IMultiConditionColorListItem)result).SecondaryObservationConditionItem.Illuminant = obsConditionTertiary.Illuminant;
                }
            }
            else if ((itemId <= -30000) && (itemId > -40000))
            {
                result = ListItemFactory.Create((ListItemCode)(itemId + 30000));
                if (result is ICalcColorListItem)
                {
                    SetObservableCondition(((ICalcColorListItem)result), obsConditionTertiary);
                }
                else if (result is IMultiConditionColorListItem)
                {
                    ((IMultiConditionColorListItem)result).PrimaryObservationConditionItem.Observer = obsConditionPrimary.Observer;
                    ((IMultiConditionColorListItem)result).PrimaryObservationConditionItem.Illuminant = obsConditionPrimary.Illuminant;
                    ((IMultiConditionColorListItem)result).SecondaryObservationConditionItem.Observer = obsConditionTertiary.Observer;
                    ((IMultiConditionColorListItem)result).SecondaryObservationConditionItem.Illuminant = obsConditionTertiary.Illuminant;
                }
            }
            else if ((itemId >= 40000) && (itemId < 50000))
            {

                // In the 40000 band a code for which IsUserEquation is true creates nothing and
                // leaves result null; any other code gets the primary condition if it is a color
                // item.
                if (!IsUserEquation((ListItemCode)(itemId - 40000)))
                {
                    result = ListItemFactory.Create((ListItemCode)(itemId - 40000));
                    if (result is ICalcColorListItem)
                    {
                        SetObservableCondition((ICalcColorListItem)result, obsConditionPrimary);
                    }
                }
            }
            else if ((itemId <= -40000) && (itemId > -50000))
            {
                if (!IsUserEquation((ListItemCode)(itemId + 40000)))
                {
                    // IDs -44002 through -44030 become a KS_Strength_User item with one
                    // user-wavelength parameter taken from the ID. For -44002, (-44002 + 44000) ×
                    // -1 = 2, so the wavelength is 2 × FIfIdKMXYGraph + 400; -44030 gives 30 ×
                    // FIfIdKMXYGraph + 400.
                    if (
                        (itemId <= -44002) &&
                        (itemId >= -44030)
                        )
                    {
                        result = ListItemFactory.Create(ListItemCode.KS_Strength_User);
                        List<CalcColorParameter> fourthCalcColorParameter = new List<CalcColorParameter>()
                        {
                            new CalcColorParameter(CalcColorParameterEnum.UserWavelength,
                                    (((((itemId + 44000) * (-1)) * FIfIdKMXYGraph) + 400))
                                )
                        };
                        // The collection is assigned through a KsListItem cast, so the factory's
                        // item for KS_Strength_User must be of that type or the cast throws.
                        CalcColorParameterCollection _fourthCalcColorParameters = new CalcColorParameterCollection(fourthCalcColorParameter);
                        ((KsListItem)result).CalcColorParameters = _fourthCalcColorParameters;
                    }
                    else
                    {
                        result = ListItemFactory.Create((ListItemCode)(itemId + 40000));
                    }

                    // Runs after either path, so the KS_Strength_User item also gets the primary
                    // condition when it is a color item.
                    if (result is ICalcColorListItem)
                    {
                        SetObservableCondition((ICalcColorListItem)result, obsConditionPrimary);
                    }
                }
            }
            else if (itemId == 1000)
            {
                // Exact IDs in the 1000 and 2000 ranges map straight to fixed codes; both 1001 and
                // 2041 give DataComment.
                result = ListItemFactory.Create(ListItemCode.DataName);
            }
            else if (itemId == 1001)
            {
                result = ListItemFactory.Create(ListItemCode.DataComment);
            }
            else if (itemId == 1002)
            {
                result = ListItemFactory.Create(ListItemCode.Judgement);
            }
            else if (itemId == 1003)
            {
                result = ListItemFactory.Create(ListItemCode.Attribute);
            }
            else if (itemId == 1004)
            {
                result = ListItemFactory.Create(ListItemCode.GroupTraits);
            }
            else if (itemId == 1005)
            {
            }
            else if (itemId == 1008)
            {
                result = ListItemFactory.Create(ListItemCode.CreatedBy);
            }
            else if (itemId == 1040)
            {
                result = ListItemFactory.Create(ListItemCode.VisualJudgement);
            }
            else if (itemId == 1041)
            {
                result = ListItemFactory.Create(ListItemCode.TargetName);
            }
            else if (
                            (itemId >= 1050) &&
                            (itemId <= 1054)
                            )
            {
                // All five signal color IDs use the same tolerance, the first whose
                // optionalToleranceMappingIndexNumber is not -1; only the list code differs. If no
                // tolerance qualifies, result stays null.
                switch (itemId)
                {
                    case 1050:
                        if (mesFileData.FSettings.optionalToleranceList.Any(x => x.optionalToleranceMappingIndexNumber != -1))
                        {
                            // The Any check runs before FirstOrDefault, so the tolerance passed
                            // here is never null. CreateSignalColorIndex still returns null when
                            // the factory item is not a SignalColorListItem.
                            result = CreateSignalColorIndex(
                                mesFileData.FSettings.optionalToleranceList.Where(x => x.optionalToleranceMappingIndexNumber != -1).FirstOrDefault(),
                                ListItemCode.SignalColorIndex1);
                        }
                        break;

                    case 1051:
                        if (mesFileData.FSettings.optionalToleranceList.Any(x => x.optionalToleranceMappingIndexNumber != -1))
                        {
                            result = CreateSignalColorIndex(
                                mesFileData.FSettings.optionalToleranceList.Where(x => x.optionalToleranceMappingIndexNumber != -1).FirstOrDefault(),
                                ListItemCode.SignalColorIndex2);
                        }
                        break;

                    case 1052:
                        if (mesFileData.FSettings.optionalToleranceList.Any(x => x.optionalToleranceMappingIndexNumber != -1))
                        {
                            result = CreateSignalColorIndex(
                                mesFileData.FSettings.optionalToleranceList.Where(x => x.optionalToleranceMappingIndexNumber != -1).FirstOrDefault(),
                                ListItemCode.SignalColorIndex3);
                        }
                        break;

                    case 1053:
                        if (mesFileData.FSettings.optionalToleranceList.Any(x => x.optionalToleranceMappingIndexNumber != -1))
                        {
                            result = CreateSignalColorIndex(
                                mesFileData.FSettings.optionalToleranceList.Where(x => x.optionalToleranceMappingIndexNumber != -1).FirstOrDefault(),
                                ListItemCode.SignalColorIndex4);
                        }
                        break;

                    case 1054:
                        if (mesFileData.FSettings.optionalToleranceList.Any(x => x.optionalToleranceMappingIndexNumber != -1))
                        {
                            result = CreateSignalColorIndex(
                                mesFileData.FSettings.optionalToleranceList.Where(x => x.optionalToleranceMappingIndexNumber != -1).FirstOrDefault(),
                                ListItemCode.SignalColorIndex5);
                        }
                        break;
                }
            }
            else if (
                (itemId >= 1800) &&
                (itemId <= (1800 + mesFileData.FSettings.presetDataModelNumberWithHistoryList.Count - 1))
                )
            {
                // The 1800 band holds one ID per entry of presetDataModelNumberWithHistoryList.
                // With 3 entries, IDs 1800 to 1802 match and 1802 reads index 2. With an empty
                // list no ID matches, and such IDs fall through to the final cast. The entry's
                // supplementaryInformationTitle selects the user-defined record.
                result = ListItemFactory.Create(ListItemCode.UserDefInfo);
                SetUserDefInfo(
                    (UserDefInfoListItem)result,
                    userDefinedInformationRecords,
                    mesFileData.FSettings.presetDataModelNumberWithHistoryList[itemId - 1800].supplementaryInformationTitle);
            }
            else if (itemId == 2000)
            {
                result = ListItemFactory.Create(ListItemCode.InstrumentName);
            }
            else if (itemId == 2001)
            {
                result = ListItemFactory.Create(ListItemCode.DeviceVariation);
            }
            else if (itemId == 2002)
            {
                result = ListItemFactory.Create(ListItemCode.SerialNumber);
            }
            else if (itemId == 2003)
            {
                result = ListItemFactory.Create(ListItemCode.FirmwareVersion);
            }
            else if (itemId == 2005)
            {
                result = ListItemFactory.Create(ListItemCode.MeasurementDate);
            }
            else if (itemId == 2006)
            {
                result = ListItemFactory.Create(ListItemCode.WhiteCalibratedDate);
            }
            else if (itemId == 2010)
            {
                result = ListItemFactory.Create(ListItemCode.Pseudo_Color);
            }
            else if (itemId == 2011)
            {
                result = ListItemFactory.Create(ListItemCode.MeasurementType);
            }
            else if (itemId == 2012)
            {
                result = ListItemFactory.Create(ListItemCode.Geometry);
            }
            else if (itemId == 2013)
            {
                result = ListItemFactory.Create(ListItemCode.SpecularComponent);
            }
            else if (itemId == 2014)
            {
                result = ListItemFactory.Create(ListItemCode.MeasurementArea);
            }
            else if (itemId == 2015)
            {
                result = ListItemFactory.Create(ListItemCode.UvSettings);
            }
            else if (itemId == 2016)
            {
                result = ListItemFactory.Create(ListItemCode.MeasurementMethod);
            }
            else if (itemId == 2017)
            {
                result = ListItemFactory.Create(ListItemCode.IllminantArea);
            }
            else if (itemId == 2018)
            {
                result = ListItemFactory.Create(ListItemCode.InstrumentTemperature);
            }
            else if (
                (itemId == 2022) || (itemId == 2023) || (itemId == 2024)
                )
            {
            }

            else if (itemId == 2040)
            {
                result = ListItemFactory.Create(ListItemCode.DataNumber);
            }
            else if (itemId == 2041)
            {
                result = ListItemFactory.Create(ListItemCode.DataComment);
            }
            else if (itemId == 2042)
            {
                result = ListItemFactory.Create(ListItemCode.UserCalibrationPlateID);
            }
            else if (itemId == 2045)
            {
                result = ListItemFactory.Create(ListItemCode.SampleTemperature);
            }
            else if (itemId == 2050)
            {
                result = ListItemFactory.Create(ListItemCode.MaskDetection);
            }
            else if (
         (itemId >= 3000) &&
         (itemId <= (3000 + mesFileData.FSettings.presetDataModelLabelWithHistoryList.Count - 1))
         )
            {
                // Works like the 1800 band but against presetDataModelLabelWithHistoryList, so ID
                // 3001 reads index 1.
                result = ListItemFactory.Create(ListItemCode.UserDefInfo);
                SetUserDefInfo(
                    (UserDefInfoListItem)result,
                    userDefinedInformationRecords,
                    mesFileData.FSettings.presetDataModelLabelWithHistoryList[itemId - 3000].supplementaryInformationTitle);
            }
            else
            {
                // Any ID that no branch claims, such as a plain code below 1000 or an ID left at
                // 50000 or more, is cast straight to ListItemCode.
                result = ListItemFactory.Create((ListItemCode)itemId);
            }

            return result;
        }

        /// <summary>
        /// シグナルカラーindexを作成
        /// </summary>
        /// <param name="optTolerance">任意公差</param>
        /// <param name="code">シグナルカラーindexリストコード</param>
        /// <returns>シグナルカラーindex</returns>
        static IListItem CreateSignalColorIndex(OptionalTolerance optTolerance, ListItemCode code)
        {
            // Builds the item for the given code and fills it from the tolerance only if it is a
            // SignalColorListItem; any other type gives null instead of an unfilled item.
            IListItem result = ListItemFactory.Create(code);
            SignalColorListItem sig = result as SignalColorListItem;
            if (sig != null)
            {
                // The tolerance's title becomes the item's display string.
                sig.DispStringSelectedForSet = optTolerance.optionalToleranceTitle;

                List<SignalColorParameter> scp = new List<SignalColorParameter>();

                // Each polygon point becomes one parameter holding its x, y and wavelength, kept
                // in list order; an empty point list gives an empty collection.
                foreach (PolygonalTolerancestruct ps in optTolerance.polygonalTolerancestructList)
                {
                    scp.Add(new SignalColorParameter(
                                        ps.xValueInPolygonalStruct,
                                        ps.yValueInPolygonalStruct,
                                        ps.wavelength));
                }

                // The new collection replaces the item's parameters as a whole.
                sig.SignalColorParameters = new SignalColorParameterCollection(scp);
            }
            else
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// ユーザー定義情報設定
        /// </summary>
        /// <param name="item">ユーザー定義情報リストアイテム</param>
        /// <param name="userDefinedInformationRecords">IFデータフィールド（ill等）</param>
        /// <param name="title">タイトル</param>
        static void SetUserDefInfo(
            UserDefInfoListItem item,
            UserDefinedInformationList userDefinedInformationRecords,
            string title)
        {
            string subtitle = title;

            // Matches records whose ItemName equals the title by ordinal, case-sensitive string
            // equality.
            List<KeyValuePair<DataGUID, UserDefinedInformationRecord>> temp =
            userDefinedInformationRecords.Records.Where(n => n.Value.ItemName == subtitle).ToList();

            // When several records share the title, the first one enumerated is used.
            if (temp.Count > 0)
            {
                item.ItemRecord = temp[0].Value;
            }
            else
            {
                // With no match, a new Selection-type record named after the title is created and
                // given one selection entry with empty text.
                UserDefinedInformationRecord userDefInfoRec =
                    new UserDefinedInformationRecord(subtitle, UserDefinedInformationFieldTypeEnum.Selection, true);

                userDefInfoRec.AddNewSelectionListItem(new SelectListEntity("", true, null, 0));
                // The record is added to the shared list, so a later call with the same title
                // finds it and does not add a duplicate.
                userDefinedInformationRecords.Add(userDefInfoRec);
                item.ItemRecord = userDefInfoRec;
            }
        }
    }

}
