using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Spectrum Copy Control parent: gives the spectrum to copy and takes pasted values.
    /// </summary>
    public interface ISpectrumDataCopyControl
    {
        /// <summary>
        /// Spectrum data by wavelength.
        /// </summary>
        Dictionary<int, double> GetSpectrumData();

        /// <summary>
        /// Pastes the values from the given start wavelength on.
        /// </summary>
        void PasteSpectrumData(string[] data, int startLength);
    }
}
