/*
 * Rebuilds a measured data component from its DTO by testing the DTO's runtime type and delegating
 * to the matching FromDTO of Spectrum, ColorGloss, ColorOpacity or ColorHaze. A null DTO yields
 * null and any other type throws NotImplementedException.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Modeler for IMeasuredDataComponent
    /// </summary>
    public static class IMeasuredDataComponentModelerFromDTO
    {
        /// <summary>
        /// Create a new instance from DTO instance
        /// </summary>
        public static IMeasuredDataComponent FromDTO(IMeasuredDataComponentDTO dto)
        {
            if (dto == null)
            {
                return null;
            }

            IMeasuredDataComponent component = null;
            // The tests run in order and the first match wins. A DTO that implements more than one
            // of these interfaces is built by the earliest branch, for example as a Spectrum
            // before ColorGloss.
            if (dto is ISpectrumDTO spectrumdto)
            {
                component = Spectrum.FromDTO(spectrumdto);
            }
            else if (dto is IColorGlossDTO colorgdto)
            {
                component = ColorGloss.FromDTO(colorgdto);
            }
            else if (dto is IColorOpacityDTO colorodto)
            {
                component = ColorOpacity.FromDTO(colorodto);
            }
            else if (dto is IColorHazeDTO colordto)
            {
                component = ColorHaze.FromDTO(colordto);
            }
            else
            {
                throw new NotImplementedException();
            }

            return component;

        }
    }
}
