/*
 * Rebuilds a physical property measurement from its DTO, choosing ColorGloss, ColorOpacity or
 * ColorHaze by the DTO's runtime type. A null DTO gives null and an unmatched type throws
 * NotImplementedException.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Modeler for IPhysicalPropertyMeasurement
    /// </summary>
    public static class IPhysicalPropertyMeasurementModelerFromDTO
    {
        /// <summary>
        /// Create new instance from DTO
        /// </summary>
        public static IPhysicalPropertyMeasurement FromDTO(IPhysicalPropertyMeasurementDTO dto)
        {
            if (dto == null)
            {
                return null;
            }

            IPhysicalPropertyMeasurement component = null;

            // The order decides which builder runs when a DTO implements more than one of the
            // three interfaces: gloss is checked first, then opacity, then haze.
            if (dto is IColorGlossDTO colorgdto)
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
