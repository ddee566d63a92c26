/*
 * Keeps calibration histories and WAA histories in memory lists. Calibration histories are read
 * from CalibrationHistory.conf in the system folder when the repository is constructed, and the
 * whole list is written back after each add, and after each delete or update that changes it. WAA
 * histories live only in memory and are neither loaded nor saved here. Adding a calibration
 * history replaces an existing entry with the same instrument and measurement conditions rather
 * than storing a second one.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.utils;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.NewCMSA.Core
{
    public class CalibrationHistoryRepository : ICalibrationHistoryRepository
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the path is set, and the system
        /// folder created, before Load reads the file.
        /// </summary>
        private readonly string _calibrationHistoryFilePath = CMSAFilePathConfig.GetCMSASystemFilePath("CalibrationHistory.conf");
        private List<CalibrationHistory> _calibrationHistories = new List<CalibrationHistory>();
        private List<WAAHistory> _waaHistories = new List<WAAHistory>();

        public CalibrationHistoryRepository()
        {
            Load();
        }

        public void AddCalibrationHistory(CalibrationHistory calibrationHistory)
        {
            // The date is stamped here and both environment fields are blanked, overwriting
            // whatever the caller set.
            calibrationHistory.CalibratedDate = System.DateTimeOffset.Now;
            calibrationHistory.CalibEnvironmentHumidity = "";
            calibrationHistory.CalibEnvironmentTemperature = "";

            // Check Same Condition
            var index = FindSameConditionIndex(calibrationHistory);

            // A match is replaced in place, so it keeps its position in the list.
            if (index >= 0)
            {
                _calibrationHistories[index] = calibrationHistory;
            }
            else
            {
                _calibrationHistories.Add(calibrationHistory);
            }

            Save();
        }

        private int FindSameConditionIndex(CalibrationHistory history)
        {
            // Compares seven fields: serial number, instrument name, specular component, area,
            // mode, measurement type and calibration type. Returns the first matching index, or -1
            // when none match.
            return _calibrationHistories.FindIndex(x =>
                x.SerialNumber == history.SerialNumber &&
                x.InstrumentName == history.InstrumentName &&
                x.SpecularComponent == history.SpecularComponent &&
                x.MeasurementArea == history.MeasurementArea &&
                x.MeasurementMode == history.MeasurementMode &&
                x.MeasurementType == history.MeasurementType &&
                x.CalibrationType == history.CalibrationType
            );
        }

        private bool ExistSameCondition(CalibrationHistory history)
        {
            return FindSameConditionIndex(history) != -1;
        }

        public void AddWAAHistory(WAAHistory history)
        {
            _waaHistories.Add(history);
        }

        public void Delete(CalibrationHistory history)
        {
            // Contains and Remove go by the type's equality; the file is saved only when an entry
            // was actually removed.
            if (_calibrationHistories.Contains(history))
            {
                _calibrationHistories.Remove(history);
                Save();
            }
        }

        public void DeleteWAAHistory(WAAHistory history)
        {
            if (_waaHistories.Contains(history))
            {
                _waaHistories.Remove(history);
            }
        }

        public IEnumerable<CalibrationHistory> GetAll()
        {
            // Returns the internal list itself, not a copy.
            return _calibrationHistories;
        }

        public CalibrationHistory GetById(string id)
        {
            return _calibrationHistories.Find(x => x.Id.ToString() == id);
        }

        public IEnumerable<CalibrationHistory> GetCalibrationHistoryList(string serial, string deviceModel, int recentNumber = 0, int skipNumber = 0)
        {
            // Filters by serial and model, then skips the first skipNumber matches in stored
            // order.
            return _calibrationHistories.Where(x => x.SerialNumber == serial && x.InstrumentName == deviceModel).Skip(skipNumber);
        }

        public WAAHistory GetWAAHistoryById(string id)
        {
            return _waaHistories.Find(x => x.ID.ToString() == id);
        }

        public void Update(CalibrationHistory history)
        {
            // Entries are matched by Id; a history whose Id is not stored is ignored and nothing
            // is saved.
            var index = _calibrationHistories.FindIndex(x => x.Id == history.Id);

            if (index != -1)
            {
                _calibrationHistories[index] = history;
                Save();
            }
        }

        private void Load()
        {
            // Without the file the list stays empty.
            if (System.IO.File.Exists(_calibrationHistoryFilePath))
            {
                string json = new WelrevelDataFileReader().Read(_calibrationHistoryFilePath, false);

                var jsonConvert = new CMSAJsonSerializer<ICalibrationHistoriesDTO>();
                // The file is read through the DTO interface and cast to version 1; any other DTO
                // type gives null, and nothing is loaded.
                var dto_v1 = jsonConvert.Deserialize(json) as CalibrationHistoriesDTO_V1;

                if (dto_v1 != null)
                {
                    foreach (var item in dto_v1.Histories)
                    {
                        _calibrationHistories.Add(CalibrationHistory.FromDTO(item));
                    }
                }
            }
        }

        private void Save()
        {
            // Each save writes every calibration history as a version 1 DTO, replacing the whole
            // file.
            var dto = new CalibrationHistoriesDTO_V1(_calibrationHistories.Select(x => x.ToDTO()).ToList());

            var jsonConvert = new CMSAJsonSerializer<ICalibrationHistoriesDTO>();
            string json = jsonConvert.Serialize(dto);

            new WelrevelDataFileWriter().Write(_calibrationHistoryFilePath, json);
        }
    }
}
