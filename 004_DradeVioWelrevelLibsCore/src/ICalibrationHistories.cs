/*
 * Defines the calibration-history service. Callers insert, update and look up CalibrationHistory
 * records, query them by instrument name, serial and integer condition codes, and ask for
 * calibration dates. SetRepository is the only member that accepts an
 * ICalibrationHistoryRepository, which is the store these operations correspond to. WAAHistory
 * records have their own insert and fetch pair.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface ICalibrationHistories
  {
    void SetRepository(ICalibrationHistoryRepository repository);

    int Insert(CalibrationHistory history);

    /// <summary>
    /// This overload also takes an explicit creation date and an availability flag alongside the
    /// history.
    /// </summary>
    int Insert(CalibrationHistory history, DateTimeOffset createDate, bool isAvailable);

    /// <summary>
    /// Looks up a record by Guid, whereas the repository's GetById takes a string id.
    /// </summary>
    CalibrationHistory Find(Guid id);

    int Update(CalibrationHistory history);

    /// <summary>
    /// Filters by instrument name and serial alone, with no condition codes.
    /// </summary>
    IEnumerable<CalibrationHistory> FindByInstrumentNumberAndSerialNumber(
      string instrumentName,
      string serialNumber);

    /// <summary>
    /// The three FindBy overloads add codes in a fixed order: type, area and specular component,
    /// then UV condition, then calibration type. This one names its type parameter measurementType,
    /// and the later ones name it measuredType.
    /// </summary>
    IEnumerable<CalibrationHistory> FindBy(
      string instrumentName,
      string serialNumber,
      int measurementType,
      int measurementArea,
      int specularComponent);

    IEnumerable<CalibrationHistory> FindBy(
      string instrumentName,
      string serialNumber,
      int measuredType,
      int measurementArea,
      int specularComponent,
      int uvCondition);

    IEnumerable<CalibrationHistory> FindBy(
      string instrumentName,
      string serialNumber,
      int measuredType,
      int measurementArea,
      int specularComponent,
      int uvCondition,
      int calibrationType);

    /// <summary>
    /// Gloss variant that takes only type and area, with no specular component or UV condition.
    /// </summary>
    IEnumerable<CalibrationHistory> GlossCalibrationFindBy(
      string instrumentName,
      string serialNumber,
      int measuredType,
      int measurementArea);

    /// <summary>
    /// The result is nullable, so callers must handle a missing date. The trailing parameter
    /// defaults to 0, and calibrationType comes before it here, whereas the seven-argument FindBy
    /// puts calibrationType last.
    /// </summary>
    DateTimeOffset? GetCaibrationDate(
      string instrumentName,
      string serialNumber,
      int measuredType,
      int measurementArea,
      int specularComponent,
      int calibrationType,
      int unCondition = 0);

    /// <summary>
    /// The three LastCalibrationHistoryDate methods differ in how many conditions they take.
    /// ForSingle takes a set of SpecularComponent objects and one UV code, the plain method takes
    /// one int for each, and ForMultiple takes sets of both.
    /// </summary>
    LastCalibrationDate LastCalibrationHistoryDateForSingle(
      string instrumentName,
      string serialNumber,
      int measuredType,
      int measurementArea,
      IEnumerable<SpecularComponent> specularComponent,
      int uvCondition);

    LastCalibrationDate LastCalibrationHistoryDate(
      string instrumentName,
      string serialNumber,
      int measuredType,
      int measurementArea,
      int specularComponent,
      int uvCondition);

    LastCalibrationDate LastCalibrationHistoryDateForMultiple(
      string instrumentName,
      string serialNumber,
      int measuredType,
      int measurementArea,
      IEnumerable<SpecularComponent> specularComponent,
      IEnumerable<UvCondition> uvCondition);

    /// <summary>
    /// WAAHistory records are inserted here and fetched through GetHistory by a string id, not a
    /// Guid.
    /// </summary>
    int Insert(WAAHistory history);

    WAAHistory GetHistory(string id);
  }
}
