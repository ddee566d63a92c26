/*
 * Groups a set of ColorXYZ readings taken under different observer and illuminant combinations and
 * exposes them only through read-only indexing and enumeration. Callers can look readings up by
 * observer, illuminant and user-illuminant guid. The bank-level Attribute and Properties are taken
 * from the first reading, so a bank is expected to hold at least one. Conversion goes through
 * versioned DTOs: FromDTO accepts only version 1, and every To...DTO method writes version 1, so a
 * bank written here reads back through the same path.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ColorBank : IBank, IReadOnlyList<ColorXYZ>, IMeasuredDataComponent
    {
        /// <summary>
        /// Copied from the constructor's input with ToList, so later changes to the source sequence
        /// do not reach the bank; no member here adds or removes entries.
        /// </summary>
        private readonly List<ColorXYZ> _colors;

        internal ColorBank(IEnumerable<ColorXYZ> colors)
        {
            _colors = colors.ToList();
        }

        #region DTO

        /// <summary>
        /// Dispatches on dto.Version. A null dto raises InvalidReadDataApplicationException, and
        /// any version other than 1 raises NotImplementedException, so a new DTO version needs its
        /// own branch here.
        /// </summary>
        public static ColorBank FromDTO(IColorBankDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(nameof(dto));
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        private static ColorBank FromDTO_V1(IColorBankDTO dto)
        {
            // The version number alone is not trusted: the object must also be the concrete
            // ColorBankDTO_V1, or reading fails with the same exception as a null dto. Each color
            // is rebuilt through ColorXYZ.FromDTO in stored order.
            if (!(dto is ColorBankDTO_V1 d))
            {
                throw new InvalidReadDataApplicationException(nameof(dto));
            }
            return new ColorBank(d.Colors.Select(x => ColorXYZ.FromDTO(x)));
        }

        public IBankDTO ToIBankDTO()
        {
            return ToDTO_V1();
        }

        public ColorXYZ this[int index]
        {
            get { return _colors[index]; }
        }

        public int Count
        {
            get { return _colors.Count; }
        }

        public IEnumerator<ColorXYZ> GetEnumerator()
        {
            return _colors.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The bank-wide attribute is that of the first color only; the assertion guards the empty
        /// case, where First() has nothing to return.
        /// </summary>
        public DataAttribute Attribute 
        {
            get 
            {
                WelrevelAssert.Assert(_colors.Count() != 0, nameof(_colors), nameof(ColorBank));
                return _colors.First().Attribute;
            }
        }

        /// <summary>
        /// Produces one item per stored color, in list order, without removing duplicates. When
        /// userIlluminantCollection is null, the null-conditional leaves UserIlluminant null on
        /// every item instead of failing.
        /// </summary>
        public List<ObservationConditionItem> GetObservationConditionList(UserIlluminantCollection userIlluminantCollection)
        {
            var list = new List<ObservationConditionItem>();
            foreach (var color in _colors)
            {
                var item = new ObservationConditionItem();
                item.Observer = color.Observer;
                item.Illuminant = color.Illuminant;
                item.UserIlluminant = userIlluminantCollection?.FetchUserIlluminant(color.UserIlluminantGuid);
                list.Add(item);
            }
            return list;
        }

        #endregion
        #region IHasProperty
        /// <summary>
        /// Like Attribute, the bank's property set is the first color's. Properties of later colors
        /// are never consulted by HasProperty, Property or GetPropertyOrDefault.
        /// </summary>
        public IReadOnlyDictionary<PropertyCode, IProperty> Properties
        {
            get
            {
                WelrevelAssert.Assert(_colors.Count() != 0, nameof(_colors), nameof(ColorBank));
                return _colors.First().Properties;
            }
        }

        public bool HasProperty(PropertyCode code)
        {
            return Properties.ContainsKey(code);
        }

        /// <summary>
        /// Callers are expected to check HasProperty first or to use GetPropertyOrDefault; the
        /// assertion marks a missing code as a caller error.
        /// </summary>
        public IProperty Property(PropertyCode code)
        {
            WelrevelAssert.Assert(HasProperty(code), nameof(code), nameof(ColorBank));
            return Properties[code];
        }

        public IProperty GetPropertyOrDefault(PropertyCode code, IProperty defaultValue = null)
        {
            if (Properties.TryGetValue(code, out IProperty p))
            {
                return p;
            }
            else
            {
                return defaultValue;
            }
        }
        #endregion

        public IMeasuredDataComponentDTO ToIMeasuredDataComponentDTO()
        {
            return ToDTO_V1();
        }

        /// <summary>
        /// The guid takes part in the match only when illuminant is USER; for standard illuminants
        /// it is ignored, and any reading with that observer and illuminant counts. With USER and
        /// the default empty guid, only readings whose guid is also empty match.
        /// </summary>
        public bool HasObserverAndIlluminant(ObserverEnum observer, IlluminantEnum illuminant, string userIlluminantGuid = "")
        {
            if (illuminant == IlluminantEnum.USER)
            {
                return _colors.Any(x => x.Observer == observer && x.Illuminant == illuminant && x.UserIlluminantGuid == userIlluminantGuid);
            }
            else
            {
                return _colors.Any(x => x.Observer == observer && x.Illuminant == illuminant);
            }
        }

        /// <summary>
        /// Uses the same matching rule as HasObserverAndIlluminant but returns the first matching
        /// color in list order. When nothing matches, xyz is set to null and the result is false.
        /// </summary>
        public bool TryGetXYZ(ObserverEnum observer, IlluminantEnum illuminant, string userIlluminantGuid, out ColorXYZ xyz)
        {
            if (illuminant == IlluminantEnum.USER)
            {
                return (xyz = _colors.FirstOrDefault(x => x.Observer == observer && x.Illuminant == illuminant && x.UserIlluminantGuid == userIlluminantGuid)) != null;
            }
            else
            {
                return (xyz = _colors.FirstOrDefault(x => x.Observer == observer && x.Illuminant == illuminant)) != null;
            }
        }

        /// <summary>
        /// Matches on the guid alone, without checking that the color's Illuminant is USER.
        /// </summary>
        public bool UsedUserIlluminunt(string guid)
        {
            return _colors.Any(x => x.UserIlluminantGuid == guid);
        }

        public bool UseUserIlluminant()
        {
            return _colors.Any(i => i.Illuminant == IlluminantEnum.USER);
        }

        /// <summary>
        /// Returns the guid of every USER-illuminant color in list order. Duplicates are kept here;
        /// ColorBankCollection removes them when it merges banks.
        /// </summary>
        public IList<string> GetUsedUserIlluminantGuid()
        {
            var list = new List<string>();
            foreach (var color in _colors)
            {
                if (color.Illuminant == IlluminantEnum.USER)
                {
                    list.Add(color.UserIlluminantGuid);
                }
            }
            return list;
        }

        #region DTO

        public IColorBankDTO ToDTO()
        {
            return ToDTO_V1();
        }

        private ColorBankDTO_V1 ToDTO_V1()
        {
            return new ColorBankDTO_V1(_colors.Select(c => c.ToDTO()).ToList());
        }
        #endregion

    }
}
