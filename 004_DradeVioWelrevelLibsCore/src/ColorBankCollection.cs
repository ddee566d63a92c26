/*
 * Holds an ordered list of ColorBank objects and exposes it read-only. Versioned DTO conversion
 * delegates each entry to ColorBank.FromDTO and ColorBank.ToDTO, and only version 1 is read or
 * written.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ColorBankCollection : IReadOnlyList<ColorBank>
    {
        private readonly List<ColorBank> _banks;

        internal ColorBankCollection(IEnumerable<ColorBank> banks)
        {
            _banks = banks.ToList();
        }

        #region DTO

        /// <summary>
        /// Follows the same rules as ColorBank.FromDTO: null input and unknown versions fail, and
        /// version 1 also requires the concrete ColorBankCollectionDTO_V1.
        /// </summary>
        public static ColorBankCollection FromDTO(IColorBankCollectionDTO dto)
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

        private static ColorBankCollection FromDTO_V1(IColorBankCollectionDTO dto)
        {
            if (!(dto is ColorBankCollectionDTO_V1 d))
            {
                throw new InvalidReadDataApplicationException(nameof(dto));
            }
            return new ColorBankCollection(d.Banks.Select(x => ColorBank.FromDTO(x)));
        }

        public ColorBank this[int index]
        {
            get { return _banks[index]; }
        }

        public int Count
        {
            get { return _banks.Count; }
        }

        public IEnumerator<ColorBank> GetEnumerator()
        {
            return _banks.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IColorBankCollectionDTO ToDTO()
        {
            return ToDTO_V1();
        }

        /// <summary>
        /// Merges the user-illuminant guids of all banks, keeping the first occurrence of each in
        /// bank order. For example, banks yielding [a, b, a] and [b, c] give [a, b, c]. Because
        /// List.Contains scans the list, the cost grows quadratically with the number of guids.
        /// </summary>
        public IList<string> GetUsedUserIlluminantGuid()
        {
            var list = new List<string>();
            foreach (var bank in _banks)
            {
                foreach (var item in bank.GetUsedUserIlluminantGuid())
                {
                    if (!list.Contains(item)) list.Add(item);
                }
            }
            return list;
        }

        private ColorBankCollectionDTO_V1 ToDTO_V1()
        {
            return new ColorBankCollectionDTO_V1(_banks.Select(b => b.ToDTO()).ToList());
        }
        #endregion
    }
}
