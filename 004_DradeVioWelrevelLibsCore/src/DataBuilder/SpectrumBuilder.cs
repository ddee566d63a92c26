/*
 * Collects a spectrum's start wavelength, wavelength step and data array, then passes itself to
 * the Spectrum constructor. That constructor can read the values back through the internal From_,
 * Pitch_ and Data_ getters. Device, property and timestamp settings are forwarded to the base
 * component builder. The data can be supplied whole, or allocated with Size and then filled
 * through the indexer. Build asserts that all three values are set, and an implicit conversion
 * lets a builder stand wherever a Spectrum is expected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class SpectrumBuilder : MeasuredDataComponentBuilder
    {
        private Wavelength _from_nm;
        private Wavelength _pitch;
        private double[] _data;

        // ==========
        // Constructor
        // ==========
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public SpectrumBuilder(DataAttribute at = DataAttribute.Demo) : base(at)
        {
        }

        /// <summary>
        /// Each conversion calls Build, so converting the same builder twice gives two separate
        /// Spectrum objects.
        /// </summary>
        public static implicit operator Spectrum(SpectrumBuilder b)
        {
            return b.Build();
        }

        internal Wavelength From_
        {
            get { return _from_nm; }
        }

        internal Wavelength Pitch_
        {
            get { return _pitch; }
        }

        /// <summary>
        /// Returns the builder's own array instance, the same one that Data(double[]), Size and the
        /// indexer work on.
        /// </summary>
        internal double[] Data_
        {
            get { return _data; }
        }

        public SpectrumBuilder From(Wavelength from)
        {
            _from_nm = from;
            return this;
        }

        public SpectrumBuilder Pitch(Wavelength pitch)
        {
            _pitch = pitch;
            return this;
        }

        public SpectrumBuilder Data(double[] data)
        {
            // The caller's array is stored without copying, so later writes by the caller or
            // through the indexer change it. The assert rejects an empty array; a null array
            // throws on Length before the assert runs.
            _data = data;
            WelrevelAssert.Assert(_data.Length > 0);
            return this;
        }

        // スーパークラスから Fluent API のメソッドチェインで連結するため
        // override ではなく new にしています。気を付けて使ってください。
        // オーバーロードが増えて曖昧(ambigous)になったら
        // スーパークラスのメソッドを隠しオーバーロードでうまく接続してください。
        public new SpectrumBuilder Property(IProperty p)
        {
            base.Property(p);
            return this;
        }

        public new SpectrumBuilder MeasuredBy(DeviceModel sensor)
        {
            base.MeasuredBy(sensor);
            return this;
        }

        /// <summary>
        /// This overload and the ones below return the base type, so a chain that continues after
        /// them only sees base-class methods.
        /// </summary>
        public new MeasuredDataComponentBuilder MeasuredBy(DeviceModel sensor, DeviceSerial serial)
        {
            base.MeasuredBy(sensor, serial);
            return this;
        }

        public new MeasuredDataComponentBuilder MeasuredBy(DeviceModel sensor, DeviceVariation variation,
            DeviceSerial serial)
        {
            base.MeasuredBy(sensor, variation, serial);
            return this;
        }

        public new MeasuredDataComponentBuilder TimeStamp(MeasuredDate datetime)
        {
            base.TimeStamp(datetime);
            return this;
        }

        public new MeasuredDataComponentBuilder TimeStamp(DateTimeOffset datetime)
        {
            base.TimeStamp(datetime);
            return this;
        }

        public SpectrumBuilder Data(IEnumerable<double> data)
        {
            // ToArray makes the builder's own copy, so later changes to the source sequence are
            // not seen.
            _data = data.ToArray();
            WelrevelAssert.Assert(_data.Length > 0);
            return this;
        }

        public SpectrumBuilder Size(int count)
        {
            // Allocates a zero-filled array of the given length for the indexer to fill. Unlike
            // Data, no length check is made, so Size(0) leaves an empty array that Build still
            // accepts.
            _data = new double[count];
            return this;
        }

        public double this[int index]
        {
            get
            {
                // Both accessors need Size or Data to have been called and an index from 0 to
                // Length-1. For example, after Size(3) only indices 0, 1 and 2 pass.
                WelrevelAssert.Assert(_data != null);
                WelrevelAssert.Assert((index >= 0) && (index < _data.Length));
                return _data[index];
            }
            set
            {
                WelrevelAssert.Assert(_data != null);
                WelrevelAssert.Assert((index >= 0) && (index < _data.Length));
                _data[index] = value;
            }
        }

        public virtual Spectrum Build()
        {
            WelrevelAssert.Assert(_from_nm.Valid);
            WelrevelAssert.Assert(_pitch.Valid);
            WelrevelAssert.Assert(_data != null);
            // The builder itself is passed rather than its separate values.
            return new Spectrum(this);
        }
    }
}
