/*
 * Declares a factory that returns lists of sensor tolerance entries, built either from a bank
 * tolerance collection with an adjust flag or from existing entries and a warning level.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor.Builder
{
    public interface ISensorToleranceDataCreator
    {
        IList<ISensorToleranceData> CreateToleranceData(BankToleranceCollection bankToleranceCollection, bool isAdjust);

        IList<ISensorToleranceData> CreateToleranceData(IEnumerable<ISensorToleranceData> dataList, int warningLevel);
    }
}
