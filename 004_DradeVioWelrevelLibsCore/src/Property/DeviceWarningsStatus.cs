/*
 * Wraps an integer bit mask of device warnings as a component-scoped property. It converts the
 * mask to and from a version 1 DTO and renders the set bits as translated text. FromDTO checks for
 * null, dispatches on the DTO version and passes version 1 to FromDTO_V1; ToDTO writes ID, scope
 * and value back out. Display text comes from testing every flag in the static table against
 * Value, with one flag hidden when another is also set.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core.Property.DTO;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class DeviceWarningsStatus : PropertyBase<int>
    {
        #region Constructors
        public DeviceWarningsStatus(int warningStatusInfo) : base(PropertyCode.DeviceWarningsStatus, PropertyScope.Component, warningStatusInfo) { }
        #endregion
        #region Public Properties
        public override string DispString { get => GetDispString(); }
        #endregion
        #region Public Method
        /// <summary>
        /// Null input is reported as a read-data error, and any version other than 1 throws
        /// NotImplementedException. A new DTO version therefore needs its own branch here and its
        /// own reader.
        /// </summary>
        public static DeviceWarningsStatus FromDTO(IDeviceWarningsStatusDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1686), string.Empty);
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        #endregion
        #region Private Members
        /// <summary>
        /// Maps single warning bits (1 &lt;&lt; n) to display strings for GetDispString. Bits 15
        /// and 16, and bits above 18, have no entry, so they never show even when set. The key 0
        /// can never match, because 0 &amp; Value is always 0.
        /// </summary>
        private static readonly Dictionary<int, IDString> _idsDictionary =
            new Dictionary<int, IDString>()
            {
                { 0, IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(58418) },
                { (1 << 0), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(58474) },
                { (1 << 1), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(58574) },
                { (1 << 2), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(58658) },
                { (1 << 3), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(58770) },
                { (1 << 4), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(58868) },
                { (1 << 5), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13202) },
                { (1 << 6), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13114) },
                { (1 << 7), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(58948) },
                { (1 << 8), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(59028) },
                { (1 << 9), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(59108) },
                { (1 << 10), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(59180) },
                { (1 << 11), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(59268) },
                { (1 << 12), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(59382) },
                { (1 << 13), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(59488) },
                { (1 << 14), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13022) },
                { (1 << 17), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(59594) },
                { (1 << 18), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(59682) },
            };

        private int _warningStatusInfo;

        #endregion
        public IDeviceWarningsStatusDTO ToDTO()
        {
            return new DeviceWarningsStatusDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO();
        }

        /// <summary>
        /// The version number alone is not enough: a DTO that reports version 1 but is not a
        /// DeviceWarningsStatusDTO_V1 makes the cast yield null and is rejected as invalid read
        /// data.
        /// </summary>
        private static DeviceWarningsStatus FromDTO_V1( IDeviceWarningsStatusDTO dto )
        {
            DeviceWarningsStatusDTO_V1 dto_V1 = dto as DeviceWarningsStatusDTO_V1;
            if (dto_V1 == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(300), string.Empty);
            }
            return new DeviceWarningsStatus(dto_V1.Value);


        }

        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Every key whose bit is set in Value adds its translated text, with no separator, in
        /// dictionary enumeration order. For example, Value = 5 (bits 0 and 2) joins the texts for
        /// keys 1 and 4, and Value = 0 gives an empty string.
        /// </summary>
        private string GetDispString()
        {
            String ret = String.Empty;
            foreach (int key in _idsDictionary.Keys)
            {
                if (((key & Value) != 0) && !IsOutOfMeasurementGloss(key))
                {
                    ret += TheGlobalization.Default.T(_idsDictionary[key]);
                }
            }
            return ret;
        }

        /// <summary>
        /// True only when val has bit 6 and Value also has bit 14, so bit 6's text is hidden while
        /// bit 14 is present. With Value = 16448 (1 &lt;&lt; 6 | 1 &lt;&lt; 14), key 64 is skipped
        /// and only key 16384 shows; with Value = 64 alone, key 64 shows.
        /// </summary>
        private bool IsOutOfMeasurementGloss(int val)
        {
            if ((val & (1 << 6)) == 0)
            {
                return false;
            }
            if ((Value & (1 << 14)) != 0)
            {
                return true;
            }
            return false;
        }
    }
}
