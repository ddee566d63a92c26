/*
 * Rebuilds a colorimetric measurement object from its DTO: null gives null, an IColorimetricDTO is
 * handed to Colorimetric.FromDTO, and any other DTO type throws NotImplementedException.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Modeler for IColorimetricMeasurement
    /// </summary>
    public static class IColorimetricMeasurementModelerFromDTO
    {
        /// <summary>
        /// Create new instance from DTO
        /// </summary>
        public static IColorimetricMeasurement FromDTO(IColorimetricMeasurementDTO dto)
        {
            if (dto == null)
            {
                return null;
            }

            if (dto is IColorimetricDTO colormeasurementDTO)
            {
                return Colorimetric.FromDTO(colormeasurementDTO);
            }
            else
            {
                // A new DTO type for this interface needs its own branch here, or reading it
                // throws.
                throw new NotImplementedException();
            }
        }
    }
}
