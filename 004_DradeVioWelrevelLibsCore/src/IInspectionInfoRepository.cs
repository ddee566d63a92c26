/*
 * Inspection store contract. Callers can check whether the instrument, result-history and
 * condition-setting tables exist, then read an instrument by device model and serial, or read a
 * result history or condition setting by string id. GetInstrumentInfoByDeviceModelAndSerial
 * returns an IInspectionExecutionResult, whereas GetInstrumentTableByModelAndSerial returns an
 * InspectionInstrument.
 */
using DradeVio.Welrevel.Libs.Core.Inspection;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IInspectionInfoRepository
  {
    bool IsExistInstrumentTable();

    bool IsExistResultHistoryTable();

    bool IsExistConditionSettingTable();

    IInspectionExecutionResult GetInstrumentInfoByDeviceModelAndSerial(
      DeviceModel model,
      DeviceSerial serial);

    InspectionInstrument GetInstrumentTableByModelAndSerial(
      DeviceModel model,
      DeviceSerial serial);

    InspectionResultHistory GetResultHistoryTableByID(string id);

    InspectionConditionSetting GetConditionSettingByID(string id);
  }
}
