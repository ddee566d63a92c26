/*
 * Holds the settings for what an instrument screen shows: whether it is shown, the SCI or SCE
 * specular mode, the list items to display, and four color rules for the default, OK, NG and WN
 * judgements. FromDTO turns a versioned DTO into these settings, rebuilding each list item and
 * each color rule through its own FromDTO, and ToDTO reverses this into a V1 DTO. A null DTO, or a
 * version-1 DTO of the wrong class, yields an instance from the parameterless constructor rather
 * than an error.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Threading;

namespace DradeVio.Welrevel.Libs.Core
{
    [ExcludeFromCodeCoverage]
    public partial class InstrumentScreenDisplaySettingsData
    {
        /// <summary>
        /// Stores the list reference it is given rather than copying it, so later changes to that
        /// list show up in DisplayItem.
        /// </summary>
        public InstrumentScreenDisplaySettingsData(bool isDispInstrumnetScreen,SpecularComponentModeEnum specuralMode, List<IListItem> dispItem,
                                                    InstrumentScreenDisplayColorRule judgementColorDefault, InstrumentScreenDisplayColorRule judgementColorOK,
                                                    InstrumentScreenDisplayColorRule judgementColorNG, InstrumentScreenDisplayColorRule judgementColorWN)
        {


            IsDispInstrumentScreen = isDispInstrumnetScreen;
            SpecularMode = specuralMode;
            DisplayItem = dispItem;
            JudgementColorDefault = judgementColorDefault;
            JudgementColorOK = judgementColorOK;
            JudgementColorNG = judgementColorNG;
            JudgementColorWN = judgementColorWN;
        }

        public bool IsDispInstrumentScreen
        {
            get;
            set;
        }

        private SpecularComponentModeEnum _specularMode;

        public SpecularComponentModeEnum SpecularMode
        {
            get { return _specularMode; }
            set { _specularMode = value;
            }

        }

        /// <summary>
        /// SCI and SCE are the only two modes the setting can take. The value is copied straight
        /// across in both DTO directions.
        /// </summary>
        public enum SpecularComponentModeEnum
        {
            SCI,
            SCE
        }

        public List<IListItem> DisplayItem
        {
            get;
            set;
        }

        public InstrumentScreenDisplayColorRule JudgementColorDefault
        { get;
            set;
        }
        public InstrumentScreenDisplayColorRule JudgementColorOK
        {
            get;
            set;
        }
        public InstrumentScreenDisplayColorRule JudgementColorNG
        {
            get;
            set;
        }
        public InstrumentScreenDisplayColorRule JudgementColorWN
        {
            get;
            set;
        }

        public static InstrumentScreenDisplaySettingsData FromDTO(IInstrumentScreenDisplaySettingsDTO dto)
        {

            if (dto == null)
            {
                return new InstrumentScreenDisplaySettingsData();
            }

            // Unlike the null case, a DTO with a version other than 1 throws
            // NotImplementedException instead of falling back to defaults.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }


        }
        private static InstrumentScreenDisplaySettingsData FromDTO_V1(IInstrumentScreenDisplaySettingsDTO dto)
        {
            InstrumentScreenDisplaySettingsDTO_V1 item = dto as InstrumentScreenDisplaySettingsDTO_V1;

            if (item == null)
            {
                return new InstrumentScreenDisplaySettingsData();
            }

            List<IListItem> dispitemList = new List<IListItem>();
            foreach (var li in item.DisplayItem)
            {
                // Items keep their DTO order, with one output entry for each DTO entry.
                dispitemList.Add(IListItemModelerFromDTO.FromDTO(li, null));
            }

            return new InstrumentScreenDisplaySettingsData()
            {
                IsDispInstrumentScreen = item.IsDispInstrumentScreen,
                SpecularMode = item.SpecularMode,
                DisplayItem = dispitemList,
                JudgementColorDefault = InstrumentScreenDisplayColorRule.FromDTO(item.JudgementColorDefault),
                JudgementColorOK = InstrumentScreenDisplayColorRule.FromDTO(item.JudgementColorOK),
                JudgementColorNG = InstrumentScreenDisplayColorRule.FromDTO(item.JudgementColorNG),
                JudgementColorWN = InstrumentScreenDisplayColorRule.FromDTO(item.JudgementColorWN)
            };
        }


        public IInstrumentScreenDisplaySettingsDTO ToDTO()
        {

            List<IListItemDTO> dispItemList = new List<IListItemDTO>();
            foreach (var li in DisplayItem)
            {
                // Null entries are kept as null placeholders, so the DTO list has the same length
                // and positions as DisplayItem.
                if (li == null)
                {
                    dispItemList.Add(null);
                }
                else
                {
                    dispItemList.Add(li.ToIListItemDTO());
                }
            }

            // DisplayItem and all four color rules must be non-null when ToDTO is called, because
            // each is dereferenced without a check.
            return new InstrumentScreenDisplaySettingsDTO_V1(IsDispInstrumentScreen, SpecularMode, dispItemList,
                                                                        JudgementColorDefault.ToDTO(), JudgementColorOK.ToDTO(),
                                                                        JudgementColorNG.ToDTO(), JudgementColorWN.ToDTO());
        }
    }
}
