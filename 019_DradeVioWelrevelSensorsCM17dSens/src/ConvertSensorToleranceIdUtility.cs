using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Turns the instrument's tolerance ids into the list items they judge.
    /// </summary>
    internal static class ConvertSensorToleranceIdUtility
    {
        /// <summary>
        /// One list item for each observer/illuminant pair; a pair the id has no item for gives none.
        /// </summary>
        internal static IEnumerable<ListItemCode> ToListItemCode(_CMMISDK_ToleranceId toleranceId, IEnumerable<SensorObserverIlluminant> observerIlluminants)
        {
            return observerIlluminants
                .Select(x => ((SensorToleranceIdEnum)toleranceId).ConvertToListItemCode(x.Observer, x.Illuminant))
                .Where(x => x != 0);
        }
    }
}
