/*
 * Storage contract for calibration and WAA history records: add, list, fetch by string id, update
 * and delete.
 */
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface ICalibrationHistoryRepository
  {
    void AddCalibrationHistory(CalibrationHistory calibrationHistory);

    /// <summary>
    /// Lists the histories for one serial and device model. recentNumber and skipNumber both
    /// default to 0.
    /// </summary>
    IEnumerable<CalibrationHistory> GetCalibrationHistoryList(
      string serial,
      string deviceModel,
      int recentNumber = 0,
      int skipNumber = 0);

    CalibrationHistory GetById(string id);

    IEnumerable<CalibrationHistory> GetAll();

    void Update(CalibrationHistory history);

    void Delete(CalibrationHistory history);

    void AddWAAHistory(WAAHistory history);

    void DeleteWAAHistory(WAAHistory history);

    WAAHistory GetWAAHistoryById(string id);
  }
}
