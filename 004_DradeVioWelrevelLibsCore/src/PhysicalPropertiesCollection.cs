/*
 * Read-only list of physical-property measurements, filled once from a sequence in the
 * constructor, with filtering by measurement type and conversion to and from a version-1 DTO.
 * FromDTO_V1 rebuilds each item through IPhysicalPropertyMeasurementModelerFromDTO, and ToDTO
 * converts each item back with ToIPhysicalPropertyMeasurementDTO, both keeping the item order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class PhysicalPropertiesCollection : IReadOnlyList<IPhysicalPropertyMeasurement>
    {
        public PhysicalPropertiesCollection(IEnumerable<IPhysicalPropertyMeasurement> physicals)
        {
            // The input is copied into a new list, so later changes to the caller's collection do
            // not reach this one; a null sequence makes the List constructor throw.
            _items = new List<IPhysicalPropertyMeasurement>(physicals);
        }

        public IEnumerable<T> TryGet<T>() where T : class, IPhysicalPropertyMeasurement
        {
            // Returns a lazily evaluated filter over the items that are of type T, or an empty
            // sequence when none match.
            return _items.OfType<T>();
        }

        List<IPhysicalPropertyMeasurement> _items;

        public IPhysicalPropertyMeasurement this[int index] => _items[index];

        public int Count => _items.Count;

        /// <summary>
        /// DTO から初期化する。
        /// </summary>
        public static PhysicalPropertiesCollection FromDTO(IPhysicalPropertiesCollectionDTO dto)
        {
            if (dto == null)
            {
                // A null DTO is reported as unreadable data.
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1686), "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// DTO V1 から初期化する。
        /// </summary>
        static PhysicalPropertiesCollection FromDTO_V1(IPhysicalPropertiesCollectionDTO dto)
        {
            var dto1 = dto as PhysicalPropertiesCollectionDTO_V1;
            if (!(dto1 is PhysicalPropertiesCollectionDTO_V1))
            {
                // A DTO of another type is rejected as unreadable data.
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(300), "");
            }

            var items = new List<IPhysicalPropertyMeasurement>();
            // Each DTO item maps to one measurement in the same position, so an empty Items list
            // gives an empty collection.
            foreach (var uniqueDtoItem in dto1.Items)
            {
                items.Add(IPhysicalPropertyMeasurementModelerFromDTO.FromDTO(uniqueDtoItem));
            }

            return new PhysicalPropertiesCollection(items);
        }

        /// <summary>
        /// DTO 化する。
        /// </summary>
        public IPhysicalPropertiesCollectionDTO ToDTO()
        {
            var dtoItems = new List<IPhysicalPropertyMeasurementDTO>();
            foreach (var item in _items)
            {
                // Each item converts itself, so the DTO list has the same length and order as
                // _items.
                dtoItems.Add(item.ToIPhysicalPropertyMeasurementDTO());
            }

            return new PhysicalPropertiesCollectionDTO_V1(
                dtoItems);
        }

        public IEnumerator<IPhysicalPropertyMeasurement> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
