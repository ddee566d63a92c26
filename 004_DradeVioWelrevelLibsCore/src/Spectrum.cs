/*
 * Holds one measured series sampled on an evenly spaced wavelength grid and converts between
 * wavelengths and array positions. A SpectrumBuilder supplies the start wavelength, step and
 * values; the constructor derives the end wavelength and count from them. Loading from a DTO
 * dispatches on version 1 or 2, maps the Copied attribute to Demo_Copy, and replays start, step,
 * data and properties into a new builder. Saving always produces a version 2 DTO with a copy of
 * the values. CreateDataInfo hands the grid and values to calculation code as specular-object
 * data.
 */
using Selretec.ColorCore;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// A measured-color object whose samples sit at From, From + Pitch, From + 2·Pitch and so on.
    /// It also serves as a bank entry and as input to calculations.
    /// </summary>
    public class Spectrum : MeasuredColorBase, IBank, ICalculableData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="builder"></param>
        internal Spectrum(SpectrumBuilder builder)
            : base(builder)
        {
            From = builder.From_;
            Pitch = builder.Pitch_;
            // The builder's array reference is stored as is, so the spectrum and the builder see
            // the same values.
            _data = builder.Data_;
            Count = _data.Length;
            // The assertion requires at least one sample, because To below is computed from Count
            // - 1.
            WelrevelAssert.Assert(Count > 0);
            // Example: From 400, Pitch 10 and 31 values give To = 400 + 10 × 30 = 700.
            To = new Wavelength((int)From + (int)Pitch * (Count - 1));
        }

        #region データメンバ

        /// <summary>
        /// 先頭波長
        /// </summary>
        public Wavelength From
        {
            get => _from;
            private set => _from = value;
        }
        private Wavelength _from;//!< 先頭波長

        /// <summary>
        /// 最終波長
        /// </summary>
        public Wavelength To
        {
            get => _to;
            private set => _to = value;
        }
        private Wavelength _to;//!< 終端波長

        /// <summary>
        /// 刻み幅
        /// </summary>
        public Wavelength Pitch
        {
            get => _pitch;
            private set => _pitch = value;
        }
        private Wavelength _pitch;//!< 刻み幅

        /// <summary>
        /// データ数
        /// </summary>
        public int Count
        {
            get => _count;
            private set => _count = value;
        }
        private int _count;//!< データ数

        private double[] _data;

        /// <summary>
        /// index番目のデータ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double this[int index] => Data(index);

        /// <summary>
        /// index番目のデータ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double Data(int index)
        {
            // Only the upper bound is asserted; a negative index is left to the array indexer.
            WelrevelAssert.Assert(index < Count);
            return _data[index];
        }

        /// <summary>
        /// 計測データ本体データ配列
        /// </summary>
        /// <returns>"先頭波長から終端波長までの分光反射率を保持した配列"</returns>
        public double[] RawData()
        {
            // Returns the internal array itself, not a copy, so writing into it changes this
            // spectrum.
            return _data;
        }

        /// <summary>
        /// 波長から計測データを取得する
        /// </summary>
        /// <param name="w"></param>
        /// <returns></returns>
        public double Value(Wavelength w)
        {
            (int index, bool integral) = IndexFromWavelength(w);
            // A wavelength that falls between grid points throws instead of returning a value. An
            // on-grid wavelength outside the range is still passed to Data.
            if (!integral)
            {
                throw new NotImplementedException();
            }

            return Data(index);
        }


        /// <summary>
        /// 波長の計測データを取得
        /// </summary>
        /// <param name="w"></param>
        /// <returns></returns>
        public double ValueExact(Wavelength w)
        {
            (int index, bool integral) = IndexFromWavelength(w);
            if (!integral) throw new NotImplementedException();
            return Data(index);
        }

        /// <summary>
        /// 指定波長が範囲内かチェック
        /// </summary>
        /// <param name="w"></param>
        /// <returns></returns>
        public bool Contains(Wavelength w)
        {
            // The range is inclusive at both ends and grid alignment is not checked. With From
            // 400, Pitch 10 and To 700, 405 returns true even though TryGetIndex rejects it.
            if ((int)From > w.Value_nm || w.Value_nm > (int)To)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// index番目の波長
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Wavelength Wavelength(int index)
        {
            // No range check is made, so an index at or beyond Count yields a wavelength past To.
            return new Wavelength((int)From + (int)Pitch * index);
        }

        /// <summary>
        /// 波長のインデックスを取得する
        /// </summary>
        /// <param name="wavelength"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool TryGetIndex(Wavelength wavelength, out int index)
        {
            var result = IndexFromWavelength(wavelength);
            // The index is accepted only when the wavelength lies exactly on the grid and inside
            // 0..Count-1. With From 400 and Pitch 10, 420 gives index 2. 390 gives -1 with
            // remainder 0 and is rejected. 395 gives 0 with remainder -5 and is rejected.
            if (result.Item2 && result.Item1 >= 0 && result.Item1 < Count)
            {
                index = result.Item1;
                return true;
            }
            index = -1;
            return false;
        }

        /// <summary>
        /// 波長からインデックスを計算する
        /// </summary>
        /// <param name="w"></param>
        /// <returns>"Item1:インデックス、Item2:正確に割り切れるか"</returns>
        private Tuple<int, bool> IndexFromWavelength(Wavelength w)
        {
            int rem = -1;
            // Math.DivRem truncates toward zero, so the remainder carries the sign of the offset.
            // A Pitch of 0 raises DivideByZeroException.
            var result = Math.DivRem(w.Value_nm - (int)From, (int)Pitch, out rem);
            return Tuple.Create(result, rem == 0);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Selects the reader by the DTO's version number. A null DTO and an unknown version raise
        /// different exceptions.
        /// </summary>
        public static Spectrum FromDTO(ISpectrumDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.InvalidDataContent);
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        private static Spectrum FromDTO_V1(ISpectrumDTO dto)
        {
            if (!(dto is SpectrumDTO_V1 spectrumDTO))
            {
                throw new InvalidReadDataApplicationException(Resources.InvalidDataFormat);
            }

            // Data marked Copied is loaded as Demo_Copy; any other attribute passes through
            // unchanged.
            var attribute = spectrumDTO.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : spectrumDTO.Attribute;
            var builder = new SpectrumBuilder(attribute);
            builder.From(Core.Wavelength.FromDTO(spectrumDTO.From));
            builder.Pitch(Core.Wavelength.FromDTO(spectrumDTO.Pitch));
            builder.Data(spectrumDTO.Data);

            foreach (var element in spectrumDTO.Properties)
            {
                // Version 1 keeps each property in element.Value. Every property it yields is
                // added to the builder, with no null check.
                IProperty property = IPropertyModelerFromDTO.FromDTO(element.Value);
                builder.Property(property);
            }
            return builder.Build();
        }

        private static Spectrum FromDTO_V2(ISpectrumDTO dto)
        {
            if (!(dto is SpectrumDTO_V2 spectrumDTO))
            {
                throw new InvalidReadDataApplicationException(Resources.InvalidDataFormat);
            }

            var attribute = spectrumDTO.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : spectrumDTO.Attribute;
            var builder = new SpectrumBuilder(attribute);
            builder.From(Core.Wavelength.FromDTO(spectrumDTO.From));
            builder.Pitch(Core.Wavelength.FromDTO(spectrumDTO.Pitch));
            builder.Data(spectrumDTO.Data);

            foreach (var element in spectrumDTO.Properties)
            {
                // Version 2 wraps each property in an element's Property field, the same shape
                // ToDTO writes.
                IProperty property = IPropertyModelerFromDTO.FromDTO(element.Property);
                // A property that converts to null is skipped rather than added to the builder.
                if (property == null) continue;
                builder.Property(property);
            }
            return builder.Build();
        }

        public ISpectrumDTO ToDTO()
        {
            // Copying the array keeps the DTO from sharing storage with this spectrum.
            double[] outputData = new double[_data.Length];
            Array.Copy(_data, outputData, _data.Length);
            var spectrumProperties = new List<SpectrumPropertiesDTO_V1>();

            foreach (var property in Properties)
            {
                SpectrumPropertiesDTO_V1 proc = new SpectrumPropertiesDTO_V1();
                IPropertyDTO iProp = property.Value.ToIPropertyDTO();
                proc.Property = iProp;
                spectrumProperties.Add(proc);
            }

            // Always writes version 2. To is included, but FromDTO_V2 does not read it back; the
            // constructor recomputes it from From, Pitch and the data length.
            return new SpectrumDTO_V2(outputData, Attribute, _from.ToDTO(), _to.ToDTO(), _pitch.ToDTO(), spectrumProperties);
        }

        /// <summary>
        /// The 'as' cast gives null if the version 2 DTO does not implement IBankDTO.
        /// </summary>
        public IBankDTO ToIBankDTO() => ToDTO() as IBankDTO;

        public override IMeasuredDataComponentDTO ToIMeasuredDataComponentDTO() => ToDTO() as IMeasuredDataComponentDTO;
        #endregion

        /// <summary>
        /// 計算可能データの情報を取得する
        /// </summary>
        /// <returns></returns>
        public CalculableDataInfo CreateDataInfo()
        {
            // Passes the internal array directly, not a copy, and tags the data as
            // Specular_Object.
            return new CalculableDataInfo(_from.Value_nm, _to.Value_nm, _pitch.Value_nm, _data, DataType.Specular_Object);
        }
    }
}
