/*
 * Wraps an ordered, read-only list of Colorimetric readings. The internal constructor copies the
 * input sequence into a private list, which Count, the indexer and enumeration all read. FromDTO
 * accepts only collection DTO version 1 and converts each item with Colorimetric.FromDTO. ToDTO
 * writes a V1 collection in which each item uses the V3 colorimetric layout.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// collection of colorimetric
    /// 格式 1.1.0.0
    /// </summary>
    public class ColorimetricCollection : IReadOnlyList<Colorimetric>
    {
        /// <summary>
        /// Private copy taken at construction; no member of this class changes it afterwards.
        /// </summary>
        private List<Colorimetric> _colorimetric;
        /// <summary>Initializes a new instance of the <see cref="ColorimetricCollection" /> class.</summary>
        /// <param name="colorimetrics">colorimetrics</param>
        internal ColorimetricCollection(IEnumerable<Colorimetric> colorimetrics)
        {
            WelrevelAssert.Assert(colorimetrics != null, nameof(colorimetrics), "should not get null ColorimetricCollection list as input.");

            // ToList makes a new list, so later changes to the caller's sequence do not show up in
            // this collection.
            _colorimetric = colorimetrics.ToList();
        }


        ///<summary>
        /// Count 
        ///</summary>
        public int Count => _colorimetric.Count;

        /// <summary>
        /// Colorimetric 集合列表
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>Colorimetric</returns>
        public Colorimetric this[int index] => this._colorimetric[index];

        /// <summary>
        /// Converts ColorimetricCollection from DTO
        /// </summary>
        /// <param name="dto">colorimetricCollectionDTO</param>
        /// <returns>ColorimetricCollection</returns>
        public static ColorimetricCollection FromDTO(IColorimetricCollectionDTO dto)
        {
            if (dto == null) throw new InvalidReadDataApplicationException(nameof(dto), "should not get a null IColorimetricCollectionDTO as input.");

            // The collection has only layout version 1; any other version throws
            // NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new System.NotImplementedException();
        }


        /// <summary>
        /// VModel to DTO
        /// </summary>
        /// <returns></returns>
        public IColorimetricCollectionDTO ToDTO()
        {
            // Items keep their order. Each is written with Colorimetric.ToDTO, so the collection
            // stays V1 while every item inside it is V3.
            List<IColorimetricDTO> iList = new List<IColorimetricDTO>();
            foreach (Colorimetric item in this._colorimetric)
            {
                iList.Add(item.ToDTO());
            }
            return new ColorimetricCollectionDTO_V1(iList);
        }

        #region generic support
        /// <summary>
        /// Returns an enumerator over the colorimetric items
        /// </summary>
        /// <returns>enumerator</returns>
        public System.Collections.Generic.IEnumerator<Colorimetric> GetEnumerator()
        {
            return this._colorimetric.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._colorimetric.GetEnumerator();
        }
        #endregion

        private static ColorimetricCollection FromDTO_V1(IColorimetricCollectionDTO dto)
        {
            // Requires the concrete ColorimetricCollectionDTO_V1 class; any other object with
            // Version 1 is rejected as invalid read data.
            if (!(dto is ColorimetricCollectionDTO_V1 temp)) throw new InvalidReadDataApplicationException(nameof(dto), "should not get a null ColorimetricCollectionDTO_V1 as input.");
            List<Colorimetric> iList = new List<Colorimetric>();

            foreach (IColorimetricDTO item in temp.Colorimetric)
            {
                // Each item is read according to its own Version, so one collection may mix V1, V2
                // and V3 colorimetric DTOs. A null item or an unknown version throws, which stops
                // the whole read.
                iList.Add(Colorimetric.FromDTO(item));
            }

            return new ColorimetricCollection(iList);
        }

    }
}
