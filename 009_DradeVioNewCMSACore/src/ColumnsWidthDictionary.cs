/*
 * Holds column widths keyed by an int id and converts them to and from versioned DTOs. The
 * constructor copies each pair into parallel key and width lists in dictionary order, and ToDTO
 * always writes version 2 from those lists, so an id and its width share a position. FromDTO
 * chooses a reader by version number.
 */
using System.Collections.Generic;
using DradeVio.NewCMSA.Core.DTO;

namespace DradeVio.NewCMSA.Core
{
    public class ColumnsWidthDictionary
    {
        private List<int> _keys = new List<int>();
        private List<double> _value = new List<double>();
        public ColumnsWidthDictionary(Dictionary<int, double> columnsWidth)
        {
            this.ColumnsWidth = columnsWidth;
            foreach (var s in columnsWidth)
            {
                this._keys.Add(s.Key);
                this._value.Add(s.Value);
            }
        }

        public Dictionary<int, double> ColumnsWidth { get; }
        public static ColumnsWidthDictionary FromDTO(IColumnsWidthDictionaryDTO dto)
        {
            // Any other version, or a DTO whose type does not match its version, throws
            // NotSupportedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);

                default:
                    throw new System.NotSupportedException();
            }
        }
        public IColumnsWidthDictionaryDTO ToDTO()
        {
            // Writes the pairs captured at construction.
            return new ColumnsWidthDictionaryDTO_V2(this._value, this._keys);
        }
        private static ColumnsWidthDictionary FromDTO_V1(IColumnsWidthDictionaryDTO dto)
        {
            if (dto is ColumnsWidthDictionaryDTO_V1 dtoV1)
            {
                // Nothing is read from a version 1 DTO; the result is always an empty set of
                // widths.
                var widthDictionary = new Dictionary<int, double>();

                return new ColumnsWidthDictionary(widthDictionary);
            }

            throw new System.NotSupportedException();
        }
        private static ColumnsWidthDictionary FromDTO_V2(IColumnsWidthDictionaryDTO dto)
        {
            if (dto is ColumnsWidthDictionaryDTO_V2 dtoV2)
            {
                var widthDictionary = new Dictionary<int, double>();

                // Id and Width are paired by index: Id[0] = 3 with Width[0] = 120.5 gives {3:
                // 120.5}. A repeated id makes Dictionary.Add throw, and a Width list shorter than
                // Id runs out of range.
                for (var i = 0; i < dtoV2.Id.Count; i++)
                {
                    widthDictionary.Add(dtoV2.Id[i], dtoV2.Width[i]);
                }

                return new ColumnsWidthDictionary(widthDictionary);
            }

            throw new System.NotSupportedException();
        }
    }
}
