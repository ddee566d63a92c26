using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// Re-generation build of measurement data changing measurement property
    /// </summary>
    public class PropertyModifyMeasuredDataRebuilder : MeasuredDataBuilder
    {
        // Source data
        private MeasuredData _originalData;

        // Modified color / spectrum data property information
        private Dictionary<IProperty, IProperty> _modifyPropertiesForSpecColor;

        // Properties information that was changed with physical property
        private Dictionary<IProperty, IProperty> _modifyPropertiesForPhysicalData;

        /// <summary>
        /// Constructor. Specifies the original measurement data whose properties are to be changed.
        /// </summary>
        /// <param name="sourceData">Original measurement data</param>
        /// <param name="at">Attribute to be imparted (defaults to Measured)</param>
        public PropertyModifyMeasuredDataRebuilder(MeasuredData sourceData, DataAttribute at = DataAttribute.Measured) : base(at)
        {
            _originalData = sourceData;
            _modifyPropertiesForSpecColor  = new Dictionary<IProperty, IProperty>();
            _modifyPropertiesForPhysicalData = new Dictionary<IProperty, IProperty>();
        }

        /// <summary>
        /// Specify the property to replace for the color / spectrum system data
        /// </summary>
        /// <param name="before">Replacement source property</param>
        /// <param name="after">Replacement destination property</param>
        public void SetModifyPropertyForSpectrumAndColorData(IProperty before, IProperty after)
        {
            // Before and after must share the property ID, so a replacement only changes the
            // value, never the kind of property.
            if (before.ID != after.ID)
            {
                throw new InvalidOperationException("Value can not be specified with a different type.");
            }

            // Dictionary.Add throws ArgumentException if the same before property is registered
            // twice.
            _modifyPropertiesForSpecColor.Add(before, after);
        }

        /// <summary>
        /// Specify the property to be replaced for physical property data.
        /// </summary>
        /// <param name="before">Replacement source property</param>
        /// <param name="after">Replacement destination property</param>
        public void SetModifyPropertyForPhysicalData(IProperty before, IProperty after)
        {
            if (before.ID != after.ID)
            {
                throw new InvalidOperationException("Value can not be specified with a different type.");
            }

            _modifyPropertiesForPhysicalData.Add(before, after);
        }

        /// <summary>
        /// Rebuild and generate measurement data
        /// </summary>
        /// <returns>Newly generation measurement data whose property is changed</returns>
        public override MeasuredData Build()
        {
            // With no replacements registered, the original instance itself is returned rather
            // than a copy, so callers share it.
            if (!_modifyPropertiesForSpecColor.Any() && !_modifyPropertiesForPhysicalData.Any())
            {
                // If there are no properties to be changed, the original data
                return _originalData;
            }

            MeasuredData ret = null;
            try
            {
                // Measurement data to be changed this time has no change
                Dictionary<PropertyCode, IProperty> properties = new Dictionary<PropertyCode, IProperty>();
                foreach (var p in _originalData.Properties)
                {
                    // Matching is by the == operator on IProperty, which is reference equality
                    // unless the concrete type overloads it. Spectrum/colour replacements also
                    // apply to the top-level properties.
                    if (_modifyPropertiesForSpecColor.Keys.Any(i => i == p.Value))
                    {
                        properties.Add(p.Key, _modifyPropertiesForSpecColor.First(i => i.Key == p.Value).Value);
                    }
                    else
                    {
                        properties.Add(p.Key, p.Value);
                    }
                }

                List<IPhysicalPropertyMeasurement> physicals = new List<IPhysicalPropertyMeasurement>();
                foreach (var phy in _originalData.PhysicalProperties)
                {
                    // Gloss is the only physical type rebuilt here; any other physical measurement
                    // aborts the whole rebuild.
                    if (phy is ColorGloss)
                    {
                        ColorGloss cgloss = phy as ColorGloss;
                        var glossb = NewGloss();
                        glossb.Geometry(cgloss.Geometry);
                        glossb.Value(cgloss.Value);
                        foreach (var p in cgloss.Properties.Values)
                        {
                            if (_modifyPropertiesForPhysicalData.Keys.Any(item => item == p))
                            {
                                var afterProp = _modifyPropertiesForPhysicalData.First(item => item.Key == p).Value;
                                glossb.Property(afterProp);
                            }
                            else
                            {
                                glossb.Property(p);
                            }
                        }

                        physicals.Add(glossb.Build());
                    }
                    else
                    {
                        throw new InvalidOperationException("Value can not be specified with a different type.");
                    }
                }

                // Colour entries from every bank are flattened into one list in bank order, then
                // index order.
                if (_originalData.HasColorBankData())
                {
                    List<ColorXYZ> data = new List<ColorXYZ>();
                    // Create a new colorimetric measurement data from the original measurement data
                    for (int i = 0; i < _originalData.Banks.Count; i++)
                    {
                        ColorBank bank = _originalData.Banks[i] as ColorBank;
                        for (int j = 0; j < bank.Count; j++)
                        {
                            // Generate a new colorimetric object while converting properties
                            var xyzb = NewColor();
                            ColorXYZ orgx = bank[j];
                            xyzb.XYZ(orgx.X, orgx.Y, orgx.Z);
                            xyzb.Illuminant(orgx.Illuminant);
                            xyzb.Observer(orgx.Observer);
                            xyzb.OriginalColorSpace(orgx.OriginalColorSpace);
                            foreach (var p in orgx.Properties.Values)
                            {
                                if (_modifyPropertiesForSpecColor.Keys.Any(item => item == p))
                                {
                                    var afterProp = _modifyPropertiesForSpecColor.First(item => item.Key == p).Value;
                                    xyzb.Property(afterProp);
                                }
                                else
                                {
                                    xyzb.Property(p);
                                }
                            }

                            data.Add(xyzb.Build());
                        }
                    }
                    // Generate new measured data
                    ret = new MeasuredData(
                        _originalData.UUID,
                        properties,
                        data,
                        physicals);
                }
                else if (_originalData.HasSpectrumData())
                {
                    List<Spectrum> data = new List<Spectrum>();
                    // Create new spectrum measurement data from the original measurement data
                    for (int i = 0; i < _originalData.Banks.Count; i++)
                    {
                        var specb = NewSpectrum();
                        Spectrum orgs = _originalData.Banks[i] as Spectrum;
                        // The size is taken from the raw array length rather than Count, so the
                        // new spectrum matches the data passed to it.
                        specb.Size(orgs.RawData().Length);
                        specb.Data(orgs.RawData());
                        specb.From(orgs.From);
                        specb.Pitch(orgs.Pitch);
                        foreach (var p in orgs.Properties.Values)
                        {
                            if (_modifyPropertiesForSpecColor.Keys.Any(item => item == p))
                            {
                                var afterProp = _modifyPropertiesForSpecColor.First(item => item.Key == p).Value;
                                specb.Property(afterProp);
                            }
                            else
                            {
                                specb.Property(p);
                            }
                        }

                        data.Add(specb.Build());
                    }

                    //new measurement data creation
                    ret = new MeasuredData(
                        _originalData.UUID,
                        properties,
                        data,
                        physicals);
                }
                else if (_originalData.PhysicalProperties.Count > 0)
                {
                    // Physical property only
                    ret = new MeasuredData(
                      _originalData.UUID,
                      properties,
                      physicals);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return ret;

        }
    }
}
