/*
 * Wraps an ordered, read-only list of spectra and converts it to and from a version 1 collection
 * DTO. Each element goes through Spectrum's own version-dispatching reader and writer. It also
 * exposes the spectra as calculable data, and derives transmittance versus reflectance from the
 * first spectrum's properties alone.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace DradeVio.Welrevel.Libs.Core
{
    public class SpectrumCollection : IReadOnlyList<Spectrum>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="spectrum"></param>
        internal SpectrumCollection(IEnumerable<Spectrum> spectrum)
        {
            WelrevelAssert.Assert(spectrum != null);
            // ToList builds a new list, so later changes to the source sequence do not affect the
            // collection.
            _spectrum = spectrum.ToList();
        }

        #region データメンバ
        /// <summary>
        /// 要素数
        /// </summary>
        public int Count => _spectrum.Count;

        /// <summary>
        /// index番目のデータ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Spectrum this[int index] => _spectrum[index];
        #endregion

        #region メソッド
        /// <summary>
        /// Only version 1 is readable; any other version throws NotImplementedException.
        /// </summary>
        public static SpectrumCollection FromDTO(ISpectrumCollectionDTO dto)
        {
            if (dto == null) throw new InvalidReadDataApplicationException(Resources.InvalidDataContent);

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        private static SpectrumCollection FromDTO_V1(ISpectrumCollectionDTO dto)
        {
            if (!(dto is SpectrumCollectionDTO_V1 readSpectrumDTO)) throw new InvalidReadDataApplicationException(Resources.InvalidDataFormat);

            List<Spectrum> spectra = new List<Spectrum>();

            foreach (var element in readSpectrumDTO.Spectrum)
            {
                // If any single spectrum fails to load, the exception escapes and no collection is
                // returned.
                spectra.Add(Spectrum.FromDTO(element));
            }

            return new SpectrumCollection(spectra);
        }

        public ISpectrumCollectionDTO ToDTO()
        {
            var loadSpectra = new List<ISpectrumDTO>();

            foreach (var spectrum in _spectrum)
            {
                loadSpectra.Add(spectrum.ToDTO());
            }
            // The outer DTO is version 1, while each spectrum inside it is the version 2 DTO from
            // Spectrum.ToDTO.
            return new SpectrumCollectionDTO_V1(loadSpectra);
        }

        public IEnumerator<Spectrum> GetEnumerator()
        {
            return _spectrum.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _spectrum.GetEnumerator();
        }

        /// <summary>
        /// 計算可能データのリストに変換する
        /// </summary>
        /// <returns></returns>
        public IReadOnlyList<ICalculableData> ToCalculableDataList()
        {
            // Each Spectrum is added as is, since Spectrum implements ICalculableData.
            var ret = new List<ICalculableData>();
            foreach (var s in _spectrum)
            {
                ret.Add(s);
            }
            return ret;
        }

        /// <summary>
        /// 透過率であるかを取得
        /// </summary>
        /// <returns>透過率の場合true、反射率の場合false</returns>
        public bool GetTransmittance()
        {
            // Only the first spectrum is examined, and First throws on an empty collection. A HAZE
            // measurement mode returns true before the measurement type is looked at.
            if (_spectrum.First().Properties.TryGetValue(PropertyCode.MeasurementMode, out IProperty property) &&
                    property == MeasurementMode.HAZE)
            {
                return true;
            }
            if (_spectrum.First().Properties.TryGetValue(PropertyCode.MeasurementType, out property))
            {
                // Transmittance and Liquid types both count as transmittance; every other case
                // falls through to false.
                if (property == MeasuredType.Transmittance || property == MeasuredType.Liquid)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 変数
        List<Spectrum> _spectrum;
        #endregion
    }

}
