/*
 * Constructor overloads for MeasuredData, each taking one mix of spectral, colour, physical,
 * no-sample-backing and colorimetric inputs and filling every other slot with an empty sequence.
 * Some call the eight-argument constructor directly, whose argument order is uuid, properties,
 * spectrum, colors, physicals, no-sample-backing spectra, no-sample-backing colours, colorimetric.
 * Others chain through a shorter overload in this file, so changing one overload's parameters can
 * change which constructor the others resolve to. Overloads with the same argument count are told
 * apart only by the element types of their sequences.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// The shorter constructor forms the builders call; each passes empty sets for the parts it
    /// does not name to the full constructor.
    /// </summary>
    public partial class MeasuredData
    {
        /// <summary>
        /// Spectral, colour and physical data together; both no-sample-backing sets and the
        /// colorimetric results are empty.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<Spectrum> spectrum, IEnumerable<ColorXYZ> colors, IEnumerable<IPhysicalPropertyMeasurement> physicals)
            : this(uuid, properties, spectrum, colors, physicals, Enumerable.Empty<Spectrum>(), Enumerable.Empty<ColorXYZ>(), Enumerable.Empty<Colorimetric>())
        {
        }

        /// <summary>
        /// Spectra with their no-sample-backing spectra and colorimetric results; colours,
        /// physicals and no-sample-backing colours are empty.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<Spectrum> spectrum, IEnumerable<Spectrum> noSampleBackingSpectrumData, IEnumerable<Colorimetric> colorimetric)
            : this(uuid, properties, spectrum, Enumerable.Empty<ColorXYZ>(), Enumerable.Empty<IPhysicalPropertyMeasurement>(), noSampleBackingSpectrumData, Enumerable.Empty<ColorXYZ>(), colorimetric)
        {
        }

        /// <summary>
        /// Colour counterpart of the previous overload: every spectral and physical slot is empty.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<ColorXYZ> colors, IEnumerable<ColorXYZ> noSampleBackingColorData, IEnumerable<Colorimetric> colorimetric)
            : this(uuid, properties, Enumerable.Empty<Spectrum>(), colors, Enumerable.Empty<IPhysicalPropertyMeasurement>(), Enumerable.Empty<Spectrum>(), noSampleBackingColorData, colorimetric)
        {
        }

        /// <summary>
        /// Chains to the spectral overload above with an empty no-sample-backing set, so only
        /// spectrum and colorimetric carry data.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<Spectrum> spectrum, IEnumerable<Colorimetric> colorimetric)
            : this(uuid, properties, spectrum, Enumerable.Empty<Spectrum>(), colorimetric)
        {
        }

        /// <summary>
        /// Chains to the colour overload above with an empty no-sample-backing colour set.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<ColorXYZ> colors, IEnumerable<Colorimetric> colorimetric)
            : this(uuid, properties, colors, Enumerable.Empty<ColorXYZ>(), colorimetric)
        {
        }

        /// <summary>
        /// Physicals come before the no-sample-backing spectra here, unlike the full constructor's
        /// order; colours and colorimetric stay empty.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<Spectrum> spectrum, IEnumerable<IPhysicalPropertyMeasurement> physicals, IEnumerable<Spectrum> noSampleBackingSpectrumData)
            : this(uuid, properties, spectrum, Enumerable.Empty<ColorXYZ>(), physicals, noSampleBackingSpectrumData, Enumerable.Empty<ColorXYZ>(), Enumerable.Empty<Colorimetric>())
        {
        }

        /// <summary>
        /// Colour counterpart of the previous overload, with the same reordering of physicals and
        /// no-sample-backing data.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<ColorXYZ> colors, IEnumerable<IPhysicalPropertyMeasurement> physicals, IEnumerable<ColorXYZ> noSampleBackingColorData)
            : this(uuid, properties, Enumerable.Empty<Spectrum>(), colors, physicals, Enumerable.Empty<Spectrum>(), noSampleBackingColorData, Enumerable.Empty<Colorimetric>())
        {
        }

        /// <summary>
        /// Resolves to the first overload in this file by passing an empty colour set, giving
        /// spectra and physicals only.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<Spectrum> spectrum, IEnumerable<IPhysicalPropertyMeasurement> physicals)
            : this(uuid, properties, spectrum, Enumerable.Empty<ColorXYZ>(), physicals)
        {
        }

        /// <summary>
        /// Resolves to the first overload with an empty spectrum set, giving colours and physicals
        /// only.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<ColorXYZ> colors, IEnumerable<IPhysicalPropertyMeasurement> physicals)
            : this(uuid, properties, Enumerable.Empty<Spectrum>(), colors, physicals)
        {
        }

        /// <summary>
        /// Physical measurements only: the first overload receives empty spectrum and colour sets.
        /// </summary>
        internal MeasuredData(MeasuredDataUUID uuid, Dictionary<PropertyCode, IProperty> properties,
            IEnumerable<IPhysicalPropertyMeasurement> physicals)
            : this(uuid, properties, Enumerable.Empty<Spectrum>(), Enumerable.Empty<ColorXYZ>(), physicals)
        {
        }
    }
}
