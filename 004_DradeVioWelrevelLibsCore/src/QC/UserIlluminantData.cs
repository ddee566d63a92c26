/*
 * Holds one sample point of a user illuminant's spectrum: a wavelength and the value at that
 * wavelength, with Prism change notification on each property and equality on both numbers.
 */
using Prism.Mvvm;
using System;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// ユーザ登録した光源データを保持する
    /// </summary>
    public class UserIlluminantData : BindableBase, INotifyPropertyChanged
    {
        /// <summary>
        /// 波長
        /// </summary>
        private double _wavelength;
        /// <summary>
        /// 波長に対応する放射機度
        /// </summary>
        private double _spectram;

        /// <summary>
        /// 波長
        /// </summary>
        public double Wavelength
        {
            get
            {
                return _wavelength;
            }
                set
                {
                // SetProperty raises PropertyChanged only when the new value differs from the
                // stored one.
                SetProperty(ref _wavelength, value, nameof(Wavelength));
            }
        }

        /// <summary>
        /// 波長に対応する放射機度
        /// </summary>
        public double Spectrum
        {
            get
            {
                return _spectram;
            }
            set
            {
                SetProperty(ref _spectram, value, nameof(Spectrum));
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is UserIlluminantData target)
            {
                // Both numbers must match exactly, so 380.0 and 380.0000001 count as different
                // points.
                return this.Wavelength == target.Wavelength && this.Spectrum == target.Spectrum;
            }
            // Any other type falls back to reference equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
