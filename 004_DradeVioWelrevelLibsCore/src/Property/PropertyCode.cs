namespace DradeVio.Welrevel.Libs.Core.Property
{
  /// <summary>
  /// Codes are not declared in numeric order, so look a code up by its name. The groups are: 9000
  /// to 9063 for data and device items, 9509 and 9510 for inspection, 9999 for ColorSpace, 2030 to
  /// 2050 for liquid colour scales, and 1055 to 1062 for difference-formula parameters. A new
  /// member must take an unused number, because a duplicate value would become an alias of an
  /// existing code.
  /// </summary>
  public enum PropertyCode
  {
    Null = 0,
    CreatedDate = 9000, // 0x00002328
    CreateUserID = 9001, // 0x00002329
    DataName = 9002, // 0x0000232A
    VisualJudgement = 9003, // 0x0000232B
    MeasurementDate = 9010, // 0x00002332
    SampleImage = 9011, // 0x00002333
    SampleTemperature = 9043, // 0x00002353
    EnvironmentTemperature = 9060, // 0x00002364
    EnvironmentHumidity = 9061, // 0x00002365
    MeasurementType = 9012, // 0x00002334
    Geometry = 9013, // 0x00002335
    SpecularComponent = 9014, // 0x00002336
    MeasurementArea = 9015, // 0x00002337
    IlluminationArea = 9016, // 0x00002338
    OpacityBacking = 9017, // 0x00002339
    HazeBacking = 9018, // 0x0000233A
    ManualAverageTimes = 9019, // 0x0000233B
    ManualAverageMethod = 9020, // 0x0000233C
    AutoAverageTimes = 9021, // 0x0000233D
    WhiteCalibrationPlateID = 9022, // 0x0000233E
    GlossCalibrationPlateID = 9042, // 0x00002352
    CalibratedDate = 9041, // 0x00002351
    GlossCalibratedDate = 9023, // 0x0000233F
    CalibrationHistoryID = 9024, // 0x00002340
    UVCalibrationDataID = 9025, // 0x00002341
    BandPassCorrection = 9026, // 0x00002342
    UVCondition = 9027, // 0x00002343
    DeviceLightSource = 9028, // 0x00002344
    DevicePolarization = 9029, // 0x00002345
    MeasuredDataStatus = 9030, // 0x00002346
    WhiteCalibratedDate = 9046, // 0x00002356
    UserCalibratedDate = 9047, // 0x00002357
    DeviceWarningsStatus = 9031, // 0x00002347
    DeviceTemperature = 9032, // 0x00002348
    DeviceEnvironmentTemperature = 9062, // 0x00002366
    DeviceEnvironmentHumidity = 9063, // 0x00002367
    DeviceManufacture = 9033, // 0x00002349
    DeviceModel = 9034, // 0x0000234A
    DeviceVariation = 9035, // 0x0000234B
    DeviceSerialNo = 9036, // 0x0000234C
    /// <summary>
    /// SerialNo is the negation of DeviceSerialNo (-9036 against 9036), so the two are separate
    /// keys.
    /// </summary>
    SerialNo = -9036, // 0xFFFFDCB4
    FirmwareVersion = 9037, // 0x0000234D
    DeviceClass = 9038, // 0x0000234E
    AnnualCalibrationDate = 9039, // 0x0000234F
    AnnualCalibrationID = 9040, // 0x00002350
    UserCalibrationPlateID = 9044, // 0x00002354
    DataNumber = 9045, // 0x00002355
    UvLightIntensity = 9048, // 0x00002358
    UvCut = 9049, // 0x00002359
    MeasurementMethod = 9054, // 0x0000235E
    MaskDetection = 9058, // 0x00002362
    IsGetTransmittanceIndex = 9059, // 0x00002363
    WavelengthFrom = 9050, // 0x0000235A
    WavelengthTo = 9051, // 0x0000235B
    WavelengthSize = 9052, // 0x0000235C
    WavelengthPitch = 9053, // 0x0000235D
    UserCalibrationMode = 9055, // 0x0000235F
    MeasurementMode = 9056, // 0x00002360
    SensorCategory = 9057, // 0x00002361
    InspectionResult = 9509, // 0x00002525
    InspectionDate = 9510, // 0x00002526
    ColorSpace = 9999, // 0x0000270F
    ChromaInputTraits = 2050, // 0x00000802
    Gardner = 2030, // 0x000007EE
    Hazen_APHA = 2031, // 0x000007EF
    IodineColorNumber = 2032, // 0x000007F0
    EuropeanPharmacopoeia_AUTO = 2033, // 0x000007F1
    EuropeanPharmacopoeia_B = 2034, // 0x000007F2
    EuropeanPharmacopoeia_BY = 2035, // 0x000007F3
    EuropeanPharmacopoeia_Y = 2036, // 0x000007F4
    EuropeanPharmacopoeia_GY = 2037, // 0x000007F5
    EuropeanPharmacopoeia_R = 2038, // 0x000007F6
    UsPharmacopoeia = 2039, // 0x000007F7
    GanzAndGriesser = 2040, // 0x000007F8
    CMC_l = 1055, // 0x0000041F
    CMC_C = 1056, // 0x00000420
    dE94_l = 1057, // 0x00000421
    dE94_c = 1058, // 0x00000422
    dE94_h = 1059, // 0x00000423
    dE00_l = 1060, // 0x00000424
    dE00_c = 1061, // 0x00000425
    dE00_h = 1062, // 0x00000426
    // No native counterpart: the CMYK and CIELCh reference-mode traits of old measurement files.
    Cmyk = 9901, Cielch = 9902,
  }
}
