/*
 * Connects to a measuring instrument, keeps its measurement conditions in step with the current
 * document, and loads and saves documents. Connect tries the recent communication settings, then
 * auto-connect, then a settings dialog. Its finally block then sets Plugin, refreshes IsConnected
 * and runs PostConnectProcess. That step reconciles the app and sensor conditions, pushes the
 * conditions, handles firmware, user calibration, calibration and the view finder, and then starts
 * trigger mode. User interaction goes through the interaction requests that the view layer
 * handles, and the hardware checks come from two assignable delegates. Shared state is _user
 * (whose ConnectedSensor is a NullSensor when there is no link), DocumentSetting, and
 * _isBackUserCalibration, which lets a disconnect turn user calibration back on.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.InstrumentCommunication;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Request;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.NewCMSA.Core.Exceptions;
using DradeVio.NewCMSA.Core.Helper;
using DradeVio.NewCMSA.Core.Legacy;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalibrationRequest = DradeVio.NewCMSA.Core.Requests.CalibrationRequest;
using SaveFileRequest = DradeVio.NewCMSA.Core.Requests.SaveFileRequest;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Derives from BindableBase so DocumentSetting and IsConnected raise change notifications
    /// through SetProperty for bound views.
    /// </summary>
    public class SkinAppModel : BindableBase
    {
        #region 私有字段

        // 服务
        private CmsaInstrumentConnectionUser _user;

        // 连接状态
        private bool _isConnected;
        // 等待器工厂
        private IWaiterFactory _waiterFactory;
        // 文档设置
        private DocumentSetting _documentSetting;
        // 是否备份用户校准设置
        private bool _isBackUserCalibration;

        // 连接设置文件名
        private string _connectSettingFileName = "InstrumentCommunicationSetting.conf";

        #endregion 私有字段

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sensorPluginCollection">传感器插件集合</param>
        /// <param name="waiterFactory">等待器工厂</param>
        /// <param name="setting">应用程序设置</param>
        public SkinAppModel(SensorPluginCollection sensorPluginCollection, IWaiterFactory waiterFactory, AppSetting setting)
        {
            this.AppSetting = setting;
            // DocumentSetting is built from the same AppSetting, and RefreshDocumentSetting
            // rebuilds it the same way later.
            this.DocumentSetting = new DocumentSetting(setting);
            SensorPlugins = sensorPluginCollection;
            _waiterFactory = waiterFactory;
            IsConnected = false;
            // The communication settings are loaded from the CMSA system path, and
            // InstrumentCommunicationModel below wraps this same _user.
            _user = new CmsaInstrumentConnectionUser(InstrumentCommunicationSettingCollection.Load(CMSAFilePathConfig.GetCMSASystemFilePath(_connectSettingFileName)));
            InstrumentCommunicationModel = new InstrumentCommunicationModel(_user, waiterFactory, false);
            MeasuredDataSetting = new MeasuredDataSetting();
            // The interaction requests are created once and are get-only (MyMessageWindowRequest
            // has only a private setter), so views subscribe to these exact instances.
            RemoteMeasurementRequest = new WelrevelInteractionRequest<RemoteMeasurementRequest>();
            CalibrationRequest = new WelrevelInteractionRequest<CalibrationRequest>();
            SaveFileRequest = new WelrevelInteractionRequest<SaveFileRequest>();
            MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
        }

        /// <summary>
        /// 获取传感器插件集合
        /// </summary>
        public SensorPluginCollection SensorPlugins { get; private set; }

        /// <summary>
        /// 获取已连接的传感器
        /// </summary>
        public ISensor ConnectedSensor => _user.ConnectedSensor;

        /// <summary>
        /// 获取或设置文档设置
        /// </summary>
        public DocumentSetting DocumentSetting
        {
            get => _documentSetting;
            set
            {
                // SetProperty stores the value and raises PropertyChanged only when the new value
                // differs from the old one.
                SetProperty(ref _documentSetting, value);
            }
        }

        /// <summary>
        /// 获取应用程序设置
        /// </summary>
        public AppSetting AppSetting { get; }
        /// <summary>
        /// 获取仪器通信模型
        /// </summary>
        public InstrumentCommunicationModel InstrumentCommunicationModel { get; }

        /// <summary>
        /// 获取或设置列宽度字典
        /// </summary>
        public Dictionary<SkinListItem, double> ColumnsWidth { get; set; }

        /// <summary>
        /// 获取或设置测量数据设置
        /// </summary>
        public MeasuredDataSetting MeasuredDataSetting { get; set; }

        /// <summary>
        /// 获取或设置测量完成事件
        /// </summary>
        public Action<MeasuredData> OnMeasured { get; set; }

        /// <summary>
        /// 获取或设置测量错误事件
        /// </summary>
        public Action<WelrevelRuntimeException> OnMeasuredError { get; set; }

        /// <summary>
        /// 获取远程测量请求
        /// </summary>
        public WelrevelInteractionRequest<RemoteMeasurementRequest> RemoteMeasurementRequest { get; }

        /// <summary>
        /// 获取校准请求
        /// </summary>
        public WelrevelInteractionRequest<CalibrationRequest> CalibrationRequest { get; }

        /// <summary>
        /// 获取保存文件请求
        /// </summary>
        public WelrevelInteractionRequest<SaveFileRequest> SaveFileRequest { get; }

        /// <summary>
        /// 获取或设置消息窗口请求
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; private set; }

        /// <summary>
        /// 获取传感器插件
        /// </summary>
        public ISensorPlugin Plugin { get; private set; }
        /// <summary>
        /// 获取传感器名称
        /// </summary>
        public string SensorName => _user.ConnectedSensor.Info.Name.DispString;

        /// <summary>
        /// 获取测量数据
        /// </summary>
        /// <param name="sensor">传感器实例</param>
        /// <returns>测量数据</returns>
        public MeasuredData GetMeasuredData(ISensor sensor)
        {
            // Measures with whatever condition is currently set on the given sensor; it does no
            // connection check and no condition verification.
            return sensor.MeasureByCurrentMeasurementCondition();
        }

        /// <summary>
        /// 连接到仪器
        /// </summary>
        /// <returns>连接是否成功</returns>
        public bool Connect()
        {
            try
            {
                // First attempt uses the recently used settings; an empty list skips straight to
                // auto-connect.
                var settings = InstrumentCommunicationModel.GetRecentInstrumentCommunicationSettings();
                if (settings.Any() && InstrumentCommunicationModel.TryConnect(settings))
                {
                    return true;
                }
                // Second attempt is auto-connect with a new WifiConnectSetting.
                var autoConnecter = new AutoInstrumentConnecter(InstrumentCommunicationModel, _waiterFactory, new WifiConnectSetting());
                if (autoConnecter.ExecuteAutoConnect())
                {
                    return true;
                }
                else
                {
                    // Last resort raises the settings dialog limited to the supported instrument
                    // list, and the handler's IsSuccess becomes the result.
                    var settingRequest = new InstrumentCommunicationSettingRequest(InstrumentCommunicationModel, new WifiConnectSetting(),
                         InstrumentCommunicationSettingDialogViewModel.InstrumentSelectionListEnum.CMSA2SupportInstrumentList);
                    InstrumentCommunicationModel.InstrumentCommunicationSettingRequest.Raise(settingRequest);
                    return settingRequest.IsSuccess;
                }
            }
            catch (WelrevelRuntimeException e)
            {
                // A runtime failure is logged and shown as a localized error, the link is dropped,
                // and the exception is rethrown to the caller.
                TheLogger.Error(e.StackTrace);
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(e.Message), TheGlobalization.Default.T("IDS_COMMON_ERROR")));
                DisconnectIrregularly();
                throw;
            }
            finally
            {
                // The finally block runs after every return and after the rethrow, so Plugin and
                // IsConnected match the sensor after each attempt; PostConnectProcess does its
                // setup only if IsConnected ended up true.
                SetPlugin();
                UpdateSensorConnectStatus();
                PostConnectProcess();
            }
        }

        /// <summary>
        /// 设置插件，基于连接的传感器设置
        /// </summary>
        public void SetPlugin()
        {
            // A NullSensor means no connection, so Plugin is cleared and later condition
            // conversions do not use a previous sensor's plugin.
            if (!(_user.ConnectedSensor is NullSensor))
            {
                this.Plugin = _user.Plugins.GetSensorPlugin(_user.ConnectedSensor.Info.Name);
            }
            else
            {
                this.Plugin = null;
            }
        }

        /// <summary>
        /// 断开仪器连接
        /// </summary>
        public void Disconnect()
        {
            try
            {
                // Ends trigger mode first. User calibration is restored while the sensor is still
                // reachable. For sensors with a view finder, the finder is closed and sample image
                // saving is turned off before the link is dropped.
                EndTriggerMode();
                BackUserCalibrationSetting();
                if (_user.ConnectedSensor.Capability.ViewFinder)
                {
                    _user.ConnectedSensor.CloseFinder();
                    _user.ConnectedSensor.SetMeasurementSampleImageSaved(false);
                }
                _user.DisconnectFromSensor();
            }
            catch (WelrevelRuntimeException e)
            {
                // Failures are logged and rethrown; the finally block still refreshes IsConnected.
                TheLogger.Error(e.StackTrace);
                throw;
            }
            finally
            {
                UpdateSensorConnectStatus();
            }
        }

        /// <summary>
        /// 获取仪器信息
        /// </summary>
        /// <returns>仪器信息</returns>
        public ISensorInfo GetSensorInfo()
        {
            // Returns null when there is no sensor or it is a NullSensor; SensorName has no such
            // guard.
            if (_user.ConnectedSensor == null || _user.ConnectedSensor is NullSensor)
            {
                return null;
            }
            return _user.ConnectedSensor.Info;
        }

        /// <summary>
        /// 执行校准
        /// </summary>
        /// <returns>校准是否成功</returns>
        public bool Calibration()
        {
            // The handler receives DisconnectIrregularly so it can drop the link, plus fresh
            // history and last-date objects.
            var calibrationRequest = new DradeVio.NewCMSA.Core.Requests.CalibrationRequest(_user.ConnectedSensor, Plugin, DisconnectIrregularly, new CalibrationHistories(), new LastCalibrationDate());
            // The dialog is raised again until the handler sets IsSuccess or IsCanceled.
            while (!calibrationRequest.IsSuccess && !calibrationRequest.IsCanceled)
            {
                CalibrationRequest.Raise(calibrationRequest);
            }
            if (calibrationRequest.IsSuccess)
            {
                // After success, the document's conditions are converted with Plugin and checked
                // by PerformHardwareCheckFunction with trigger false, and the result is that
                // check's result.
                return VerifyMeasurementCondition(false, InstrumentMeasurementSettingFactory.ConvertToSensorMeasurementCondition(this.Plugin, this.DocumentSetting.InstrumentMeasurementParametersDocHistory));
            }
            // Reached only after a cancel, so this returns false.
            return calibrationRequest.IsSuccess;
        }

        /// <summary>
        /// 读取NX文档
        /// </summary>
        /// <param name="documentPath">文档路径</param>
        /// <returns>文档实例</returns>
        public Document ReadDocument(string documentPath)
        {
            // A null or empty path returns null without loading anything or changing the current
            // document path.
            if (!string.IsNullOrEmpty(documentPath))
            {
                Document fromDoc = Document.Load(documentPath, _waiterFactory);
                // The path becomes the current document only after Load returns; if Load throws,
                // the current path is unchanged.
                this.DocumentSetting.CurrentDocumentDirectory.LoadDocumentFullPath(documentPath);
                return fromDoc;
            }
            return null;
        }

        /// <summary>
        /// 加载遗留文档，支持.mln2格式文档的加载
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public Document LoadLegacyDocument(string filePath)
        {
            //解析legacy doc文件
            ManagedDocument managedDoc = CMSANativeWrapper.LoadDocument(filePath);
            // The current document path becomes the same name with a .mln2 extension, for example
            // C:\data\skin.old becomes C:\data\skin.mln2. This path is what SaveDocumentImp later
            // uses.
            string savePath = Path.ChangeExtension(filePath, ".mln2");
            // The conversion gets the current DocumentSetting histories and directory as inputs
            // alongside the parsed legacy data.
            var doc = ManagedDataConverter.Convert(managedDoc, this.DocumentSetting.ListItemCollectionDocHistory,
                this.DocumentSetting.InstrumentMeasurementParametersDocHistory, this.DocumentSetting.CurrentDocumentDirectory,
                this.DocumentSetting.GraphSettingParametersDocHistory, _waiterFactory);
            this.DocumentSetting.CurrentDocumentDirectory.LoadDocumentFullPath(savePath);
            return doc;
        }

        /// <summary>
        /// 尝试设置新文档名称
        /// </summary>
        /// <returns>设置是否成功</returns>
        public bool TrySettingNewDocumentName()
        {
            try
            {
                // 保存文件路径初始化
                List<string> extensionNames = new List<string>()
                {
                    "(.mln2)|*.mln2",
                };
                // The dialog opens in the last used folder and proposes the current document file
                // name.
                SaveFileRequest saveFileRequest = new SaveFileRequest(this.AppSetting.FolderPath, extensionNames);
                saveFileRequest.FileName = this.DocumentSetting.CurrentDocumentDirectory.FileName;
                SaveFileRequest.Raise(saveFileRequest);
                // An empty name from the dialog is treated as a cancel and returns false without
                // touching the current path.
                if (!string.IsNullOrEmpty(saveFileRequest.FileDialogFileName))
                {
                    this.DocumentSetting.CurrentDocumentDirectory.LoadDocumentFullPath(saveFileRequest.FileDialogFileName);
                    // The chosen folder is stored in AppSetting so the next dialog opens there.
                    this.AppSetting.FolderPath = this.DocumentSetting.CurrentDocumentDirectory.DocumentFolderPath;
                    return true;
                }
                return false;
            }
            catch (NullFileNameException)
            {
                // A NullFileNameException is treated like a cancel.
                return false;
            }
        }

        /// <summary>
        /// 保存文档实现方法
        /// </summary>
        /// <param name="groupCollection">测量分组集合</param>
        /// <param name="columnsWidth">列宽度字典</param>
        public void SaveDocumentImp(GroupCollection groupCollection, Dictionary<int, double> columnsWidth)
        {
            // Snapshots the current DocumentSetting parts together with the caller's groups and
            // column widths; the model's ColumnsWidth property is not used here.
            Document newDoc = new Document(
                this.DocumentSetting.ObservationConditionDocHistory,
                this.DocumentSetting.InstrumentMeasurementParametersDocHistory,
                this.DocumentSetting.ListItemCollectionDocHistory,
                groupCollection,
                this.DocumentSetting.CurrentDocumentDirectory,
                this.DocumentSetting.GraphSettingParametersDocHistory,
                this.DocumentSetting.MeasuredDataDocSetting,
                this.DocumentSetting.AutoSaveSettingCondition,
                new ColumnsWidthDictionary(columnsWidth));
            // Writes to the current document full path, so a load or TrySettingNewDocumentName
            // must have set it first.
            newDoc.Save(this.DocumentSetting.CurrentDocumentDirectory.GetFullPath());
            // 保存后重置状态
            AppSetting.SaveAs("");
        }

        /// <summary>
        /// 获取与设置是否连接
        /// </summary>
        public bool IsConnected
        {
            get => _isConnected;
            private set
            {
                // The setter is private; after construction only UpdateSensorConnectStatus changes
                // it.
                SetProperty(ref _isConnected, value);
            }
        }

        /// <summary>
        /// 意外断开仪器连接
        /// </summary>
        public void DisconnectIrregularly()
        {
            // 不在此处引入UI类，否则断开时页面显示有问题，由外层请求错误信息
            BackUserCalibrationSetting();
            // Unlike Disconnect, this does not end trigger mode or close the finder. It only
            // restores user calibration, drops the link and refreshes IsConnected.
            _user.DisconnectIrregularCase();

            UpdateSensorConnectStatus();
        }

        /// <summary>
        /// 连接后续更新UI状态
        /// </summary>
        public void PostConnectProcess()
        {
            // Does nothing unless the connect attempt left a real sensor.
            if (IsConnected)
            {
                try
                {
                    // The resetter is built with the sensor, StartTriggerMode and the waiter
                    // factory around the condition work. StartTriggerMode is called again
                    // explicitly after the block.
                    using (TriggerModeResetter resetter = new TriggerModeResetter(_user.ConnectedSensor, StartTriggerMode, _waiterFactory))
                    {
                        bool result = false;
                        // If the delegate says the app and sensor conditions differ, the user is
                        // asked, with No as the default.
                        if (!IsAppEqualToSensorMeasurementCondition())
                        {
                            //仪器当前测量条件 与 软件测量条件不一致时，提示用户
                            MessageWindowRequest messageRequest = MessageWindowRequest.Question(
                              TheGlobalization.Default.T("IDS_CMSA_CORE_APPVIEWMODEL_SENSOR_MEASAREA_DIFF_MSG"), TheGlobalization.Default.T("IDS_COMMON_CONFIRMATION"),
                              WelrevelStandardButton.Yes | WelrevelStandardButton.No, WelrevelStandardButton.No);
                            MyMessageWindowRequest.Raise(messageRequest);
                            // No adopts the sensor's condition into the document. Yes keeps the
                            // app's condition. Either way, the resulting document condition is
                            // pushed to the sensor next.
                            if (messageRequest.ButtonResult == WelrevelStandardButton.No)
                            {
                                SetSensorMeasurementCondition2App();
                            }
                        }
                        // A failed push, for example when the hardware check returns false, throws
                        // a settings-failure application exception instead of storing the result.
                        var loadedConditions = LoadMeasurementParameters(this.DocumentSetting.InstrumentMeasurementParametersDocHistory, out result);
                        if (!result)
                        {
                            throw new WelrevelApplicationException("IDS_CMSA_CORE_BASEDINST_VIEWMODEL_SETTING_FAILURE_EXCEPTION");
                        }
                        else
                        {
                            this.DocumentSetting.InstrumentMeasurementParametersDocHistory = loadedConditions;
                        }
                        // Firmware warning, user calibration and calibration steps run only after
                        // the conditions have been accepted.
                        PostConnectSuccess();
                    }
                    StartTriggerMode();
                }
                catch (WelrevelSensorException e)
                {
                    // Sensor exceptions get their own error message window, and the link is
                    // dropped.
                    MyMessageWindowRequest.Raise(MessageWindowRequestFactory.CreateErrorMessageWindowRequest(e));
                    DisconnectIrregularly();
                }
                catch (WelrevelRuntimeException exception)
                {
                    // Other runtime exceptions show their localized message, and the link is
                    // dropped.
                    MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(exception.Message), TheGlobalization.Default.T("IDS_COMMON_ERROR")));
                    DisconnectIrregularly();
                }
            }
        }

        /// <summary>
        /// 判断APP软件的测量条件是否相等于配置文件
        /// </summary>
        /// <returns></returns>
        private bool IsAppEqualToSensorMeasurementCondition()
        {
            // The document parameters are converted for the current Plugin. If
            // CheckHardwareSettingFunction is unassigned, the result is false, so the mismatch
            // question is asked.
            IMeasurementCondition condition = InstrumentMeasurementSettingFactory.ConvertToSensorMeasurementCondition(this.Plugin, this.DocumentSetting.InstrumentMeasurementParametersDocHistory);
            return CheckHardwareSettingFunction?.Invoke(_user.ConnectedSensor, Plugin, condition) ?? false;
        }

        /// <summary>
        /// 将读取的仪器条件设置到APP的状态
        /// </summary>
        public void SetSensorMeasurementCondition2App()
        {
            // Reads the condition from the sensor itself.
            IMeasurementCondition condition = _user.ConnectedSensor.ReadAndGetMeasurementCondition();
            // For CM2600d conditions, the read condition is written back to the real sensor. If
            // that throws a sensor exception, the measurement area is flipped: MAV becomes SAV,
            // and any other value becomes MAV.
            if (condition is CM2600dMeasurementCondition)
            {
                try
                {
                    this._user.ConnectedSensor.RealSensor.SetMeasurementCondition(condition);
                }
                catch (WelrevelSensorException)
                {
                    (condition as CM2600dMeasurementCondition).MeasurementArea = (condition as CM2600dMeasurementCondition).MeasurementArea == CM2600dConst.CM2600dMeasurementAreaEnum.MAV ? CM2600dConst.CM2600dMeasurementAreaEnum.SAV : CM2600dConst.CM2600dMeasurementAreaEnum.MAV;
                }
            }
            // The sensor condition is converted to app parameters with the existing history as the
            // base and replaces the document's history.
            this.DocumentSetting.InstrumentMeasurementParametersDocHistory = InstrumentMeasurementSettingFactory.ConvertSensor2AppMeasurementCondition(this.Plugin, condition, this.DocumentSetting.InstrumentMeasurementParametersDocHistory);
        }

        /// <summary>
        /// Runs after conditions are set and exits at once when there is no real sensor.
        /// </summary>
        private void PostConnectSuccess()
        {
            if (ConnectedSensor == null || ConnectedSensor is NullSensor)
            {
                return;
            }
            UpdateSensorConnectStatus();
            ValidateSensorFirmwareSupport();
            // The flag is cleared on each connect, so only a calibration turned off during this
            // connection is restored.
            _isBackUserCalibration = false;

            SensorEnableOnOffEnum enable;
            SensorMeasModeEnum mode;
            ConnectedSensor.GetUserCalibrationEnable(out enable, out mode);
            //连接后发现用户校准设置开码，则弹出提示窗口并关闭用户校准
            if (enable == SensorEnableOnOffEnum.On)
            {
                // Records that user calibration was on, so BackUserCalibrationSetting switches it
                // back on at disconnect before turning it off and informing the user.
                _isBackUserCalibration = true;
                ConnectedSensor.SetUserCalibrationEnable(SensorEnableOnOffEnum.Off);
                MyMessageWindowRequest.Raise(MessageWindowRequest.Question(TheGlobalization.Default.T("IDS_CMSA_USERCALIBRATION_ON_MESSAGE"),
                    "IDS_COMMON_CONFIRMATION",WelrevelStandardButton.OK, WelrevelStandardButton.OK));
            }
            // If calibration has not been executed, calibration runs now. A failure or cancel
            // drops the link and skips the finder setup.
            if (_user.ConnectedSensor.Status.CalibrationStatus != SensorCalibrationStatus.CalibrationExecuted)
            {
                if (!Calibration())
                {
                     DisconnectIrregularly(); 
                    return;
                }
            }
            //测量图像保存的仪器状态
            if (_user.ConnectedSensor.Capability.ViewFinder && this.DocumentSetting.InstrumentMeasurementParametersDocHistory.IsSavedImages)
            {
                ConnectedSensor.OpenFinder();
                ConnectedSensor.SetMeasurementSampleImageSaved(this.DocumentSetting.InstrumentMeasurementParametersDocHistory.IsSavedImages);
            }
        }

        /// <summary>
        /// 校验仪器测量条件函数
        /// </summary>
        public Func<ISensor, ISensorPlugin, IMeasurementCondition, bool> CheckHardwareSettingFunction { get; set; }
        /// <summary>
        /// 校验仪器测量条件函数
        /// </summary>
        public Func<ISensor, ISensorPlugin, IMeasurementCondition, bool, HardwareCheckStep, bool> PerformHardwareCheckFunction { get; set; }

        /// <summary>
        /// Builds one skin data item from a measurement, or returns null if the current document
        /// condition fails verification with trigger true.
        /// </summary>
        public RealSkinData CreateSkinDataFromMeasuredData(MeasuredData measuredData)
        {
                using (TriggerModeResetter resetter = new TriggerModeResetter(_user.ConnectedSensor, StartTriggerMode, _waiterFactory))
                {
                    var current = InstrumentMeasurementSettingFactory.ConvertToSensorMeasurementCondition(this.Plugin, this.DocumentSetting.InstrumentMeasurementParametersDocHistory);
                    if (!VerifyMeasurementCondition(true, current)) { return null; }
                    // The Sci or NoTrait group trait of the condition drives both the date used in
                    // the name and the stored trait.
                    var trait = GetGroupTrait(current);
                    // The name comes from the selected auto-naming format applied to the measured
                    // date.
                    MeasuredDataName name = new MeasuredDataName(this.DocumentSetting.MeasuredDataDocSetting.AutoNamingSettings.SelectedFormat.GetName(SkinDataHelper.GetMeasuredDate(new SkinEvaluator(measuredData), trait)));
                    MeasuredDataComment comment = new MeasuredDataComment(this.DocumentSetting.MeasuredDataDocSetting.AutoNamingSettings.Comment);
                    comment.IsNewlyCreated = true;
                    // The index advances only after a name has been built, so a failed
                    // verification does not use up an index.
                    this.DocumentSetting.MeasuredDataDocSetting.AutoNamingSettings.SelectedFormat.IncrementIndex();
                    // Stores the document's measurement area and the connected sensor's name with
                    // the data.
                    return new RealSkinData(measuredData, this.DocumentSetting.InstrumentMeasurementParametersDocHistory.MeasurementArea, trait, name, comment, GetSensorInfo().Name, SkinDataTypeEnum.MeasuredSkinData);
                }
        }
        /// <summary>
        /// 验证传感器固件支持
        /// </summary>
        private void ValidateSensorFirmwareSupport()
        {
            // Only a status of type SensorStatus is checked. The warning does not stop the
            // connection.
            if (ConnectedSensor != null)
            {
                var sensorStatus = ConnectedSensor.Status as SensorStatus;
                if (sensorStatus != null && !sensorStatus.IsFirmwareVersionSupported)
                {
                    MyMessageWindowRequest.Raise(MessageWindowRequest.Warning(TheGlobalization.Default.T("IDS_SENSOR_NOT_SUPPORT_FIRMWAREVERSION"), TheGlobalization.Default.T("IDS_COMMON_WARNING")));
                }
            }
        }
        /// <summary>
        /// 校验测量条件
        /// </summary>
        /// <param name="trigger">是否触发测量</param>
        /// <param name="condition">测量条件</param>
        /// <returns></returns>
        private bool VerifyMeasurementCondition(bool trigger, IMeasurementCondition condition)
        {
            // Runs the injected check for the BeforeMeasure step. If the delegate is unassigned,
            // it returns false.
            try
            {
                return PerformHardwareCheckFunction?.Invoke(_user.ConnectedSensor, Plugin, condition, trigger, HardwareCheckStep.BeforeMeasure) ?? false;
            }
            catch (WelrevelMeasurementMaskSettingFailedException e)
            {
                // A mask-setting failure is shown as an error and yields false; other exceptions
                // pass to the caller.
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(e.Message), TheGlobalization.Default.T("IDS_COMMON_ERROR")));
            }
            return false;
        }
        /// <summary>
        /// 更新传感器
        /// </summary>
        /// <param name="sensorCondition"></param>
        /// <returns></returns>
        public bool UpdateSensorMeasurementCondition(IMeasurementCondition sensorCondition)
        {
            // The condition is written to the sensor only after verification passes; otherwise it
            // returns false and the sensor is unchanged.
            using (TriggerModeResetter resetter = new TriggerModeResetter(_user.ConnectedSensor, StartTriggerMode, _waiterFactory))
            {
                if (VerifyMeasurementCondition(false, sensorCondition))
                {
                    _user.ConnectedSensor.SetMeasurementCondition(sensorCondition);
                    return true;
                }
            }
            return false;
        }

        public void RefreshDocumentSetting()
        {
            // Replaces the whole DocumentSetting through the property so bindings are notified;
            // any in-memory changes to the old one are dropped.
            this.DocumentSetting = new DocumentSetting(this.AppSetting);
        }

        /// <summary>
        /// Converts the app parameters to a sensor condition and pushes it.
        /// </summary>
        public InstrumentMeasurementParameters LoadMeasurementParameters(InstrumentMeasurementParameters appCondition, out bool result)
        {
            var oldSensorCondition = InstrumentMeasurementSettingFactory.ConvertToSensorMeasurementCondition(this.Plugin, appCondition);
            result = UpdateSensorMeasurementCondition(oldSensorCondition);
            if (!result)
            {
                // On failure the result flag is false and null is returned.
                return null;
            }
            else
            {
                // On success the pushed condition is converted back and merged over appCondition.
                return InstrumentMeasurementSettingFactory.ConvertSensor2AppMeasurementCondition(this.Plugin, oldSensorCondition, appCondition);
            }
        }
        /// <summary>
        /// The document's other settings are applied only after its instrument parameters have been
        /// accepted; otherwise an application exception is thrown and they are left as they were.
        /// </summary>
        public void UpdateDocumentSetting(Document document)
        {
            if (UpdateInstrumentMeasurementParameter(document))
            {
                this.DocumentSetting.ColumnsWidthDocHistory = document.DocumentColumnsWidth;
                this.DocumentSetting.ObservationConditionDocHistory = document.DocumentObservationCondition;
                // Only the active column list is copied into the existing list item collection.
                this.DocumentSetting.ListItemCollectionDocHistory.ActiveColumnSkinList = document.DocumentSkinListItemCollection.ActiveColumnSkinList;
                this.DocumentSetting.GraphSettingParametersDocHistory = document.DocumentGraphSetting;
                this.DocumentSetting.MeasuredDataDocSetting = document.DocumentMeasuredDataSetting;
                this.DocumentSetting.AutoSaveSettingCondition = document.AutoSaveCondition;
            }
            else
            {
                throw new WelrevelApplicationException("IDS_CMSA_CORE_BASEDINST_VIEWMODEL_SETTING_FAILURE_EXCEPTION");
            }
        }
        /// <summary>
        /// Decides whether a loaded document's instrument parameters can be used.
        /// </summary>
        private bool UpdateInstrumentMeasurementParameter(Document newDoc)
        {
            // A document without an instrument condition is rejected.
            if (newDoc.DocumentInstrumentCondition == null)
            {
                return false;
            }
            // Without a real sensor, the document's parameters are taken as they are, with no
            // hardware push.
            if (ConnectedSensor is NullSensor)
            {
                this.DocumentSetting.InstrumentMeasurementParametersDocHistory = newDoc.DocumentInstrumentCondition;
                return true;
            }
            // With the same measurement area, the parameters are pushed to the sensor and kept
            // only if the push succeeds.
            if (IsSameMeasurementArea(newDoc))
            {
                return UpdateMeasurementParameters(newDoc);
            }
            MessageWindowRequest messageRequest = PromptUserForMeasurementAreaMismatch();
            // On a different area, No returns true and keeps the current instrument parameters.
            // Yes returns the push result.
            return messageRequest.ButtonResult == WelrevelStandardButton.No || messageRequest.ButtonResult == WelrevelStandardButton.Yes && UpdateMeasurementParameters(newDoc);
        }
        private bool IsSameMeasurementArea(Document newDoc)
        {
            // Only the measurement area is compared.
            return newDoc.DocumentInstrumentCondition.MeasurementArea == this.DocumentSetting.InstrumentMeasurementParametersDocHistory.MeasurementArea;
        }
        private bool UpdateMeasurementParameters(Document newDoc)
        {
            bool result;
            // The converted parameters returned here are not used; on success the document's own
            // condition is stored.
            LoadMeasurementParameters(newDoc.DocumentInstrumentCondition, out result);
            if (result)
            {
                this.DocumentSetting.InstrumentMeasurementParametersDocHistory = newDoc.DocumentInstrumentCondition;
            }
            return result;
        }

        private MessageWindowRequest PromptUserForMeasurementAreaMismatch()
        {
            // Asks whether to switch to the document's measurement area, with No as the default.
            MessageWindowRequest messageRequest = MessageWindowRequest.Question(TheGlobalization.Default.T("IDS_CMSA_CORE_APPVIEWMODEL_DOC_MEASAREA_DIFF_MSG"), TheGlobalization.Default.T("IDS_COMMON_CONFIRMATION"),
                                                  WelrevelStandardButton.Yes | WelrevelStandardButton.No, WelrevelStandardButton.No);
            MyMessageWindowRequest.Raise(messageRequest);
            return messageRequest;
        }

        private GroupTrait GetGroupTrait(IMeasurementCondition condition)
        {
            // Picks the first trait that is Sci or NoTrait; if neither is present, FirstOrDefault
            // returns default(GroupTrait).
            return condition.GetGroupTraits().FirstOrDefault(x => x == GroupTrait.Sci || x == GroupTrait.NoTrait);
        }
        /// <summary>
        /// 开启仪器的motionsensor viewfinder等
        /// </summary>
        public void StartTriggerMode()
        {
            // Does nothing without a real sensor.
            if (_user.ConnectedSensor is NullSensor)
            {
                return;
            }
            // The OnMeasured and OnMeasuredError values are read when the request is built, so
            // later assignments do not affect this request.
            RemoteMeasurementRequest request = new RemoteMeasurementRequest(_user.ConnectedSensor, OnMeasured, OnMeasuredError);
            RemoteMeasurementRequest.Raise(request);
        }
        /// <summary>
        /// 关闭仪器的motionsensor viewfinder等
        /// </summary>
        private void EndTriggerMode()
        {
            // Trigger mode is ended only when the sensor status reports remote trigger mode.
            if (_user.ConnectedSensor.Status.IsRemoteTriggerMode)
            {
                _user.ConnectedSensor.EndSensorTriggerMeasurementMode();
            }
        }
        /// <summary>
        /// 更新传感器的状态
        /// 标记APP已连接仪器，UI界面更新
        /// </summary>
        private void UpdateSensorConnectStatus()
        {
            // True only for a non-null sensor that is not a NullSensor.
            IsConnected = (_user.ConnectedSensor != null && !(_user.ConnectedSensor is NullSensor));
        }
        /// <summary>
        /// 还原用户校准设置
        /// </summary>
        private void BackUserCalibrationSetting()
        {
            // Any exception is swallowed, so a disconnect goes ahead even when the sensor cannot
            // be written.
            try
            {
                // The flag is not cleared here, so a repeated restore sends the same On setting
                // again.
                if (_isBackUserCalibration && _user.ConnectedSensor != null && !(_user.ConnectedSensor is NullSensor))
                {
                    ConnectedSensor.SetUserCalibrationEnable(SensorEnableOnOffEnum.On);
                }
            }
            catch
            {

            }
        }
    }
}
