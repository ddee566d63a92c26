/*
 * Holds a display and judgement rule for signal colour indexes. It stores foreground and
 * background colour codes plus a display text for the within-range and out-of-range cases, a
 * master IsIncludeJudgeResult switch, and one include flag for each index 1 to 10. A rule is built
 * directly or through FromDTO, which dispatches on the DTO version, and ToDTO writes it back as a
 * version 1 DTO. The private list of selectable signal colour items is shared by three steps:
 * UpdateEachSignalColorIndexCheckBoxByListItems clears flags whose items are gone, then replaces
 * the list through SaveSCIListItemCollection, and GetSignalColorListItemCollectionByRule reads the
 * list back to return the items whose flags are on. Only indexes 1 to 8 take part in that
 * filtering, while 9 and 10 are only stored and round-tripped.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class SignalColorIndexRule
    {
        /// <summary>
        /// Colour codes are plain strings such as the defaults "#000000" and "#FFFFFF"; nothing in
        /// this class checks their format.
        /// </summary>
        public string ColorCode_WithinRange_ForeGround { get; set; }
        public string ColorCode_WithinRange_BackGround { get; set; }
        public string DisplayText_WithinRange { get; set; }
        public string ColorCode_OutofRange_ForeGround { get; set; }
        public string ColorCode_OutofRange_BackGround { get; set; }
        public string DisplayText_OutofRange { get; set; }
        /// <summary>
        /// Master switch: while it is false, GetSignalColorListItemCollectionByRule returns an
        /// empty collection and IsExistSignalColorToJudge returns false, whatever the per-index
        /// flags hold.
        /// </summary>
        public Boolean IsIncludeJudgeResult { get; set; }
        /// <summary>
        /// Flags 1 to 8 are checked against the selectable list and can be cleared by
        /// UpdateEachSignalColorIndexCheckBoxByListItems. Flags 9 and 10 are set only through the
        /// constructor or their setters, are carried through ToDTO, and no method here reads them.
        /// </summary>
        public Boolean IncludeJudgeSignalColorIndex1 { get; set; }
        public Boolean IncludeJudgeSignalColorIndex2 { get; set; }
        public Boolean IncludeJudgeSignalColorIndex3 { get; set; }
        public Boolean IncludeJudgeSignalColorIndex4 { get; set; }
        public Boolean IncludeJudgeSignalColorIndex5 { get; set; }
        public Boolean IncludeJudgeSignalColorIndex6 { get; set; }
        public Boolean IncludeJudgeSignalColorIndex7 { get; set; }
        public Boolean IncludeJudgeSignalColorIndex8 { get; set; }
        public Boolean IncludeJudgeSignalColorIndex9 { get; set; }
        public Boolean IncludeJudgeSignalColorIndex10 { get; set; }

        /// <summary>
        /// Selectable signal colour items that the flags refer to. The constructor keeps whatever
        /// collection it is given, unfiltered, and SaveSCIListItemCollection replaces it with a new
        /// collection holding only the items for indexes 1 to 8.
        /// GetSignalColorListItemCollectionByRule and ToDTO both read it, so it must be non-null
        /// before either runs.
        /// </summary>
        private ListItemCollection _listItemCollection;

        /// <summary>
        /// The default rule: no signal-colour items, black text on white in and out of range, no
        /// display texts and no judgements included.
        /// </summary>
        public SignalColorIndexRule()
            : this(new ListItemCollection(), "#000000", "#FFFFFF", string.Empty, "#000000", "#FFFFFF", string.Empty,
                   false, false, false, false, false, false, false, false, false, false, false)
        {
        }

        /// <summary>
        /// Assigns each argument to its property or field one to one, with no validation. The list
        /// item collection is kept unfiltered here; only SaveSCIListItemCollection narrows it to
        /// indexes 1 to 8.
        /// </summary>
        public SignalColorIndexRule(ListItemCollection signalColorListItems, string colorCodeWithinRangeForeGround, string colorCodeWithinRangeBackGround, string displayTextWithinRange, string colorCodeOutofRangeForeGround, string colorCodeOutofRangeBackGround, string displayTextOutofRange,
             Boolean isIncludeJudgeResult, Boolean includeJudgeSignalColorIndex1, Boolean includeJudgeSignalColorIndex2, Boolean includeJudgeSignalColorIndex3, Boolean includeJudgeSignalColorIndex4, Boolean includeJudgeSignalColorIndex5, Boolean includeJudgeSignalColorIndex6, Boolean includeJudgeSignalColorIndex7, Boolean includeJudgeSignalColorIndex8, Boolean includeJudgeSignalColorIndex9, Boolean includeJudgeSignalColorIndex10)
        {
            // Save Selectable Signal Color List Items for Rule Setting
            _listItemCollection = signalColorListItems;

            ColorCode_WithinRange_ForeGround = colorCodeWithinRangeForeGround;
            ColorCode_WithinRange_BackGround = colorCodeWithinRangeBackGround;
            DisplayText_WithinRange = displayTextWithinRange;

            ColorCode_OutofRange_ForeGround = colorCodeOutofRangeForeGround;
            ColorCode_OutofRange_BackGround = colorCodeOutofRangeBackGround;
            DisplayText_OutofRange = displayTextOutofRange;

            IsIncludeJudgeResult = isIncludeJudgeResult;

            IncludeJudgeSignalColorIndex1 = includeJudgeSignalColorIndex1;
            IncludeJudgeSignalColorIndex2 = includeJudgeSignalColorIndex2;
            IncludeJudgeSignalColorIndex3 = includeJudgeSignalColorIndex3;
            IncludeJudgeSignalColorIndex4 = includeJudgeSignalColorIndex4;
            IncludeJudgeSignalColorIndex5 = includeJudgeSignalColorIndex5;
            IncludeJudgeSignalColorIndex6 = includeJudgeSignalColorIndex6;
            IncludeJudgeSignalColorIndex7 = includeJudgeSignalColorIndex7;
            IncludeJudgeSignalColorIndex8 = includeJudgeSignalColorIndex8;
            IncludeJudgeSignalColorIndex9 = includeJudgeSignalColorIndex9;
            IncludeJudgeSignalColorIndex10 = includeJudgeSignalColorIndex10;
        }

        /// <summary>
        /// Rebuilds a rule from a stored DTO. A null DTO raises
        /// InvalidReadDataApplicationException, version 1 goes to FromDTO_V1, and any other version
        /// raises NotImplementedException, so a new DTO version needs its own case here.
        /// </summary>
        public static SignalColorIndexRule FromDTO(ISignalColorIndexRuleDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(nameof(SignalColorIndexRule), nameof(SignalColorIndexRule.FromDTO));
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Update Each Signa Color Index CheckBox By ListItems.
        /// (If Signal Color Indexes are deleted, each checkbox value are overwritten by false.)
        /// </summary>
        /// <param name="listItemCollection"></param>
        public void UpdateEachSignalColorIndexCheckBoxByListItems(ListItemCollection listItemCollection)
        {
            // A null collection leaves both the flags and the stored list untouched, because the
            // final save is inside this check too. Flags are tested against the incoming
            // collection, not the stored one, and only then is the stored list replaced.
            if (listItemCollection != null)
            {
                // Each block below runs only for a flag that is on. It scans the incoming items
                // for the matching ListItemCode id and clears the flag if none is found; flags are
                // only ever cleared here, never set. Example: with flags 1 and 3 on and incoming
                // items for indexes 1 and 2, flag 1 stays on, flag 3 is cleared and flag 2 stays
                // off.
                if(IncludeJudgeSignalColorIndex1 == true)
                {
                    Boolean isExist = false;
                    foreach(var listItem in listItemCollection.Items)
                    {
                        // Ids are compared with the int value of the ListItemCode member.
                        if(listItem.Id == (int)ListItemCode.SignalColorIndex1)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (isExist == false)
                    {
                        IncludeJudgeSignalColorIndex1 = false;
                    }
                }

                if (IncludeJudgeSignalColorIndex2 == true)
                {
                    Boolean isExist = false;
                    foreach (var listItem in listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex2)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (isExist == false)
                    {
                        IncludeJudgeSignalColorIndex2 = false;
                    }
                }

                if (IncludeJudgeSignalColorIndex3 == true)
                {
                    Boolean isExist = false;
                    foreach (var listItem in listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex3)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (isExist == false)
                    {
                        IncludeJudgeSignalColorIndex3 = false;
                    }
                }

                if (IncludeJudgeSignalColorIndex4 == true)
                {
                    Boolean isExist = false;
                    foreach (var listItem in listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex4)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (isExist == false)
                    {
                        IncludeJudgeSignalColorIndex4 = false;
                    }
                }

                if (IncludeJudgeSignalColorIndex5 == true)
                {
                    Boolean isExist = false;
                    foreach (var listItem in listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex5)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (isExist == false)
                    {
                        IncludeJudgeSignalColorIndex5 = false;
                    }
                }

                if (IncludeJudgeSignalColorIndex6 == true)
                {
                    Boolean isExist = false;
                    foreach (var listItem in listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex6)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (isExist == false)
                    {
                        IncludeJudgeSignalColorIndex6 = false;
                    }
                }

                if (IncludeJudgeSignalColorIndex7 == true)
                {
                    Boolean isExist = false;
                    foreach (var listItem in listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex7)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (isExist == false)
                    {
                        IncludeJudgeSignalColorIndex7 = false;
                    }
                }

                if (IncludeJudgeSignalColorIndex8 == true)
                {
                    Boolean isExist = false;
                    foreach (var listItem in listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex8)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (isExist == false)
                    {
                        IncludeJudgeSignalColorIndex8 = false;
                    }
                }

                // SignalColorIndex9,10は、選択できないためEnableを見る必要はない

                // Save Selectable Signal Color List Items for Judge Signat Color Index Setting.
                SaveSCIListItemCollection(listItemCollection);
            }
        }

        /// <summary>
        /// Save Selectable Signal Color List Items for Rule Setting
        /// </summary>
        /// <param name="listItemCollection"></param>
        public void SaveSCIListItemCollection(ListItemCollection listItemCollection)
        {
            // Starts from a fresh collection, so items saved earlier are dropped rather than
            // merged. listItemCollection must be non-null, since its Items are read next.
            _listItemCollection = new ListItemCollection();

            // Keeps only items whose id matches SignalColorIndex1 to SignalColorIndex8, in input
            // order. Items for indexes 9 and 10 and any other id are left out, and an id that
            // appears twice in the input is kept twice.
            foreach (var listItem in listItemCollection.Items)
            {
                if (listItem.Id == (int)ListItemCode.SignalColorIndex1)
                {
                    _listItemCollection.Add(listItem);
                }
                else if (listItem.Id == (int)ListItemCode.SignalColorIndex2)
                {
                    _listItemCollection.Add(listItem);
                }
                else if (listItem.Id == (int)ListItemCode.SignalColorIndex3)
                {
                    _listItemCollection.Add(listItem);
                }
                else if (listItem.Id == (int)ListItemCode.SignalColorIndex4)
                {
                    _listItemCollection.Add(listItem);
                }
                else if (listItem.Id == (int)ListItemCode.SignalColorIndex5)
                {
                    _listItemCollection.Add(listItem);
                }
                else if (listItem.Id == (int)ListItemCode.SignalColorIndex6)
                {
                    _listItemCollection.Add(listItem);
                }
                else if (listItem.Id == (int)ListItemCode.SignalColorIndex7)
                {
                    _listItemCollection.Add(listItem);
                }
                else if (listItem.Id == (int)ListItemCode.SignalColorIndex8)
                {
                    _listItemCollection.Add(listItem);
                }
            }
        }

        /// <summary>
        /// Get Signal Color Index's List Item Collection for Enable
        /// </summary>
        /// <returns></returns>
        public ListItemCollection GetSignalColorListItemCollectionByRule()
        {
            // Built new on each call and returned empty when IsIncludeJudgeResult is off.
            ListItemCollection collection = new ListItemCollection();

            if (IsIncludeJudgeResult == true)
            {
                // Items are gathered index by index, 1 through 8, so the result follows index
                // order rather than stored order. Every stored item with a matching id is added,
                // since the inner loops do not stop at the first match. Example: stored [index 3
                // item, index 1 item] with flags 1 and 3 on gives [index 1 item, index 3 item].
                if (IncludeJudgeSignalColorIndex1 == true)
                {
                    foreach (var listItem in _listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex1)
                        {
                            collection.Add(listItem);
                        }
                    }
                }

                if (IncludeJudgeSignalColorIndex2 == true)
                {
                    foreach (var listItem in _listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex2)
                        {
                            collection.Add(listItem);
                        }
                    }
                }

                if (IncludeJudgeSignalColorIndex3 == true)
                {
                    foreach (var listItem in _listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex3)
                        {
                            collection.Add(listItem);
                        }
                    }
                }

                if (IncludeJudgeSignalColorIndex4 == true)
                {
                    foreach (var listItem in _listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex4)
                        {
                            collection.Add(listItem);
                        }
                    }
                }

                if (IncludeJudgeSignalColorIndex5 == true)
                {
                    foreach (var listItem in _listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex5)
                        {
                            collection.Add(listItem);
                        }
                    }
                }

                if (IncludeJudgeSignalColorIndex6 == true)
                {
                    foreach (var listItem in _listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex6)
                        {
                            collection.Add(listItem);
                        }
                    }
                }

                if (IncludeJudgeSignalColorIndex7 == true)
                {
                    foreach (var listItem in _listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex7)
                        {
                            collection.Add(listItem);
                        }
                    }
                }

                if (IncludeJudgeSignalColorIndex8 == true)
                {
                    foreach (var listItem in _listItemCollection.Items)
                    {
                        if (listItem.Id == (int)ListItemCode.SignalColorIndex8)
                        {
                            collection.Add(listItem);
                        }
                    }
                }
            }

            return collection;
        }

        /// <summary>
        /// Confirm if One of IncludeJudgeSignalColorIndex is enabled.
        /// </summary>
        /// <returns></returns>
        public bool IsExistSignalColorToJudge()
        {
            // Reads only the flags, not the stored list. After
            // UpdateEachSignalColorIndexCheckBoxByListItems has run, a true result means at least
            // one flagged index from 1 to 8 was present in the list it was given.
            if (!IsIncludeJudgeResult)
            {
                return false;
            }

            // Flags 9 and 10 are not part of this check.
            return 
                IncludeJudgeSignalColorIndex1 ||
                IncludeJudgeSignalColorIndex2 ||
                IncludeJudgeSignalColorIndex3 ||
                IncludeJudgeSignalColorIndex4 ||
                IncludeJudgeSignalColorIndex5 ||
                IncludeJudgeSignalColorIndex6 ||
                IncludeJudgeSignalColorIndex7 ||
                IncludeJudgeSignalColorIndex8;
        }



        private static SignalColorIndexRule FromDTO_V1(ISignalColorIndexRuleDTO dto)
        {
            // A DTO that reports version 1 but is not a SignalColorIndexRuleDTO_V1 falls through
            // to the InvalidReadDataApplicationException below.
            if (dto is SignalColorIndexRuleDTO_V1 dto1)
            {
                // The list item collection is rebuilt from the DTO and passed in unfiltered; every
                // other value maps field to field.
                return new SignalColorIndexRule(ListItemCollection.FromDTO(dto1.SignalColorListItems, null), dto1.ColorCode_WithinRange_ForeGround, dto1.ColorCode_WithinRange_BackGround, dto1.DisplayText_WithinRange,
                    dto1.ColorCode_OutofRange_ForeGround, dto1.ColorCode_OutofRange_BackGround, dto1.DisplayText_OutofRange, dto1.IsIncludeJudgeResult,
                    dto1.IncludeJudgeSignalColorIndex1,
                    dto1.IncludeJudgeSignalColorIndex2,
                    dto1.IncludeJudgeSignalColorIndex3,
                    dto1.IncludeJudgeSignalColorIndex4,
                    dto1.IncludeJudgeSignalColorIndex5,
                    dto1.IncludeJudgeSignalColorIndex6,
                    dto1.IncludeJudgeSignalColorIndex7,
                    dto1.IncludeJudgeSignalColorIndex8,
                    dto1.IncludeJudgeSignalColorIndex9,
                    dto1.IncludeJudgeSignalColorIndex10);
            }

            throw new InvalidReadDataApplicationException(nameof(SignalColorIndexRule), nameof(SignalColorIndexRule.FromDTO_V1));
        }

        public ISignalColorIndexRuleDTO ToDTO()
        {
            // Always writes the version 1 DTO that FromDTO_V1 reads back, including flags 9 and
            // 10. It also writes the current list item collection, which is filtered only if
            // SaveSCIListItemCollection has run since construction.
            return new SignalColorIndexRuleDTO_V1(_listItemCollection.ToDTO(), ColorCode_WithinRange_ForeGround, ColorCode_WithinRange_BackGround, DisplayText_WithinRange, ColorCode_OutofRange_ForeGround, ColorCode_OutofRange_BackGround, DisplayText_OutofRange, IsIncludeJudgeResult,
                    IncludeJudgeSignalColorIndex1,
                    IncludeJudgeSignalColorIndex2,
                    IncludeJudgeSignalColorIndex3,
                    IncludeJudgeSignalColorIndex4,
                    IncludeJudgeSignalColorIndex5,
                    IncludeJudgeSignalColorIndex6,
                    IncludeJudgeSignalColorIndex7,
                    IncludeJudgeSignalColorIndex8,
                    IncludeJudgeSignalColorIndex9,
                    IncludeJudgeSignalColorIndex10);
        }
    }
}
