/*
 * Exposes a sensor's spectral range as integer minimum, maximum and pitch.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public interface ISpectralMeasureable
    {
        int MinSpectrum { get; }

        int MaxSpectrum { get; }

        int SpectrumPitch { get; }
    }
}
