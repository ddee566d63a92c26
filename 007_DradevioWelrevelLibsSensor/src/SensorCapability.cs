namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// To store the information of various capability related to Sensor such as Measurement Mode,Calibration,Periodic calibration,Trigger Mode etc.
    /// </summary>
    public class SensorCapability : ISensorCapability
    {
        /// <summary>
        /// Constructor. All capabilities are disabled by default.
        /// </summary>
        public SensorCapability()
        {
            // These assignments match the default value of a bool field. They list every
            // capability in one place, so a newly added flag should be added here as well.
            DarkCalibration = false;
            WhiteCalibration = false;
            GlossCalibration = false;
            UserCalibration = false;
            // This flag is stored separately from WhiteCalibration and UserCalibration and is
            // never computed from them. A model that supports both calibrations at once must set
            // all three flags itself.
            BothWhiteAndUserCalibration = false;
            // This flag is independent of WhiteCalibration. A device can report that it performs
            // white calibration without reporting that its white calibration setting can be
            // changed.
            WhiteCalibrationSetting = false;
            MeasureReflectance = false;
            MeasureTransmittance = false;
            MeasureGloss = false;
            RemoteMeasurement = false;
            // This flag only states that a measurement condition can be selected. The reflectance,
            // transmittance and gloss flags above are set separately.
            MeasurementCondition = false;
            ReadTarget = false;
            WriteTarget = false;
            // Deleting all targets is a separate flag from ReadTarget and WriteTarget. A device
            // may read and write targets without supporting bulk deletion.
            DeleteTargetAll = false;
            ReadSample = false;
            UvAdjustment = false;
            ViewFinder = false;
            // InnerCamera and ExternalCamera are reported separately. This class is not where the
            // presence of a camera is checked;
            // SensorCapabilityOnDeviceCondition.ExistsCameraDevice answers that.
            InnerCamera = false;
            ExternalCamera = false;
            // This flag describes hardware ability only. Whether the LED can be turned on now is
            // answered by SensorCapabilityOnDeviceCondition.CanTurnOnLed.
            PointerLed = false;
            // UserIlluminant, UserIlluminantName and UserIlluminantsSetting are three separate
            // flags. Enabling one does not enable the others.
            UserIlluminant = false;
            UserIlluminantName = false;
            TargetGrouping = false;
            PeriodicalCalibrationSetting = false;
            DeleteSample = false;
            // TriggerModeOption and CanOperateInTriggerMode are stored independently. A derived
            // model has to set each of them itself.
            TriggerModeOption = false;
            CanOperateInTriggerMode = false;
            WaveLengthCorrection = false;
            // This flag only reports that a User Calibration ID can be set. The 0-999 range in its
            // description is not enforced anywhere in this class.
            SetUserCalibrationID = false;
            CalibrationInterval = false;
            UserIlluminantsSetting = false;
            SaveSampleTemperature = false;
            SimulatedPointer = false;
            CalibrationEnvironmentInformation = false;
        }

        #region Properties

        /// <summary>
        /// Every flag uses a plain backing field with no change notification. A binding that reads
        /// these values will not see a change made after it was first read.
        /// </summary>
        private bool _darkCalibration;
        /// <summary>
        /// <para>Whether the device has the ability to perform dark calibration. 
        /// It is the information to control the function relatively, and does not mean dark calibration is achievable under the current condition.</para>
        /// <para>What value should be set:<br/>
        ///  Set it in derivered sensor model if the sensor is eligible to perform dark calibration.</para>
        /// </summary>
        public bool DarkCalibration { get { return _darkCalibration; } set { _darkCalibration = value; } }

        private bool _whiteCalibration;
        /// <summary>
        /// <para>Whether the device has the ability to perform white calibration. 
        /// It is the information to control the function relatively, and does not mean white calibration is achievable under the current condition.</para>
        /// <para>What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to perform white calibration.</para>
        /// </summary>
        public bool WhiteCalibration { get { return _whiteCalibration; } set { _whiteCalibration = value; } }

        private bool _glossCalibration;
        /// <summary>
        /// <para>Whether the device has the ability to perform gloss calibration. 
        /// It is the information to control the function relatively, and does not mean gloss calibration is achievable under the current condition.</para>
        /// <para>What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to perform gloss calibration.</para>
        /// </summary>
        public bool GlossCalibration { get { return _glossCalibration; } set { _glossCalibration = value; } }

        private bool _userCalibration;
        /// <summary>
        /// <para>Whether the device has the ability to perform user calibration. 
        /// It is the information to control the function relatively, and does not mean user calibration is achievable under the current condition.</para>
        /// <para>What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to perform user calibration.</para>
        /// </summary>
        public bool UserCalibration { get { return _userCalibration; } set { _userCalibration = value; } }

        private bool _bothWhiteAndUserCalibration;
        /// <summary>
        /// <para>Whether the device has the ability to perform both white/user calibrations at the same time. 
        /// It is the information to control the function relatively, and does not mean calibrations are achievable undre the current condition.</para>
        /// <para>What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to perform both white/user calibrations at the same time.</para>
        /// </summary>
        public bool BothWhiteAndUserCalibration { get { return _bothWhiteAndUserCalibration; } set { _bothWhiteAndUserCalibration = value; } }

        private bool _whiteCalibrationSetting;
        /// <summary>
        /// <para>Whether the device has the ability to set up white calibration. 
        /// It is the information to control the function relatively, and does not mean calibration is achievable under the current condition.</para>
        /// <para>What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to set up white calibration setting.</para>
        /// </summary>
        public bool WhiteCalibrationSetting { get { return _whiteCalibrationSetting; } set { _whiteCalibrationSetting = value; } }

        private bool _measureReflectance;
        /// <summary>
        /// <para>Whether the device has the ability to perform reflectance measurement. 
        /// It is the information to control the function relatively, and does not mean reflectance measurement is achievable under the current condition.</para>
        /// <para>What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to perform reflectance measurement.</para>
        /// </summary>
        public bool MeasureReflectance { get { return _measureReflectance; } set { _measureReflectance = value; } }

        private bool _measureTransmittance;
        /// <summary>
        /// <para>Whether the device has the ability to perform transmittance measurement. 
        /// It is the information to control the function relatively, and does not mean transmittance measurement is achievable under the current condition.</para>
        /// <para>What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to measure transmittance.</para>
        /// </summary>
        public bool MeasureTransmittance { get { return _measureTransmittance; } set { _measureTransmittance = value; } }

        private bool _measureGloss;
        /// <summary>
        /// <para>Whether the device has the ability to perform gloss measurement. 
        /// It is the information to control the function relatively, and does not mean gloss measurement is achievable under the current condition.</para>
        /// <para>What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to measure gloss.</para>
        /// </summary>
        public bool MeasureGloss { get { return _measureGloss; } set { _measureGloss = value; } }

        private bool _remoteMeasurement;
        /// <summary>
        /// <para>Whether the device has the ability to perform remote measurement. 
        /// It is the information to control the function relatively, and does not mean remote measurement is achievable under the current condition.</para>
        /// <para>What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to perform remote measurement.</para>
        /// </summary>
        public bool RemoteMeasurement { get { return _remoteMeasurement; } set { _remoteMeasurement = value; } }

        private bool _measurementCondition;
        /// <summary>
        /// <para>Whether the device has the ability to select measurement condition. 
        /// It is the information to control the function relatively, and does not mean selecting measurement condition is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to select measurement condition.</para>
        /// </summary>
        public bool MeasurementCondition { get { return _measurementCondition; } set { _measurementCondition = value; } }

        private bool _readTarget;
        /// <summary>
        /// <para>Whether the device has the ability to read target information. 
        /// It is the information to control the function relatively, and does not mean reading target information is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to read target information.</para>
        /// </summary>
        public bool ReadTarget { get { return _readTarget; } set { _readTarget = value; } }

        private bool _writeTarget;
        /// <summary>
        /// <para>Whether the device has the ability to write target information. 
        /// It is the information to control the function relatively, and does not mean writing target information is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to write target information.</para>
        /// </summary>
        public bool WriteTarget { get { return _writeTarget; } set { _writeTarget = value; } }

        private bool _deleteTargetAll;
        /// <summary>
        /// <para>Whether the device has the ability to delete all object information. 
        /// It is the information to control the function relatively, and does not mean deleting all object information is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to delete all object information.</para>
        /// </summary>
        public bool DeleteTargetAll { get { return _deleteTargetAll; } set { _deleteTargetAll = value; } }

        private bool _readSample;
        /// <summary>
        /// <para>Whether the device has the ability to read sample information. 
        /// It is the information to control the function relatively, and does not mean reading sample information is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to read sample information.</para>
        /// </summary>
        public bool ReadSample { get { return _readSample; } set { _readSample = value; } }

        private bool _uvAdjustment;
        /// <summary>
        /// <para>Whether the device has the ability to perform UV adjustment. 
        /// It is the information to control the function relatively, and does not mean UV adjustment is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to perform UV adjustment.</para>
        /// </summary>
        public bool UvAdjustment { get { return _uvAdjustment; } set { _uvAdjustment = value; } }

        private bool _viewFinder;
        /// <summary>
        /// <para>Whether the device has the ability to display Viewfinder. 
        /// It is the information to control the function relatively, and does not mean displaying Viewfinder is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to display Viewfinder.</para>
        /// </summary>
        public bool ViewFinder { get { return _viewFinder; } set { _viewFinder = value; } }

        private bool _innerCamera;
        /// <summary>
        /// <para>Whether the device has the ability to use installed inner-camera. 
        /// It is the information to control the function relatively, and does not mean using the inner-camera is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to use installed inner-camera.</para>
        /// </summary>
        public bool InnerCamera { get { return _innerCamera; } set { _innerCamera = value; } }

        private bool _externalCamera;
        /// <summary>
        /// <para>Whether the device has the ability to use external-camera.
        /// It is the information to control the function relatively, and does not mean using the external-camera is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to use external-camera.</para>
        /// </summary>
        public bool ExternalCamera { get { return _externalCamera; } set { _externalCamera = value; } }

        private bool _pointerLed;
        /// <summary>
        /// <para>Whether the device has the ability to point the Point LED. 
        /// It is the information to control the function relatively, and does not mean pointing the Point LED is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to point the Point LED.</para>
        /// </summary>
        public bool PointerLed { get { return _pointerLed; } set { _pointerLed = value; } }

        private bool _user_illuminant;
        /// <summary>
        /// <para>Whether the device has the ability to set up the User illuminant.It is the information to control the function relatively,
        /// and does not mean to set up the User illuminant is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to set up the User illuminant.</para>
        /// </summary>
        public bool UserIlluminant { get { return _user_illuminant; } set { _user_illuminant = value; } }

        private bool _userIlluminantName;
        /// <summary>
        /// <para>Whether the device has the ability to set the name of User illuminant. 
        /// It is the information to control the function relatively, and does not mean setting the name of User illuminant is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to set the name of User illuminant.</para>
        /// </summary>
        public bool UserIlluminantName { get { return _userIlluminantName; } set { _userIlluminantName = value; } }

        private bool _targetGrouping;
        /// <summary>
        /// <para>Whether the device has the ability to set up target grouping. 
        /// It is the information to control the function relatively, and does not mean setting up target grouping is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to set up target grouping.</para>
        /// </summary>
        public bool TargetGrouping { get { return _targetGrouping; } set { _targetGrouping = value; } }

        private bool _periodicalCalibrationSetting;
        /// <summary>
        /// <para>Whether the device has the ability to set up periodic calibration. 
        /// It is the information to control the function relatively, and does not mean setting up periodic calibration is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to set up periodic calibration.</para>
        /// </summary>
        public bool PeriodicalCalibrationSetting { get { return _periodicalCalibrationSetting; } set { _periodicalCalibrationSetting = value; } }

        private bool _deleteSample;
        /// <summary>
        /// <para>Whether the device has the ability to delete sample information. 
        /// It is the information to control the function relatively, and does not mean deleting sample information is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to delete sample information.</para>
        /// </summary>
        public bool DeleteSample { get { return _deleteSample; } set { _deleteSample = value; } }

        private bool _triggerModeOption;
        /// <summary>
        /// <para>Whether the device has the ability to operate in soft-trigger mode. 
        /// It is the information to control the function relatively, and does not mean the trigger mode is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to operate in soft-trigger mode.</para>
        /// </summary>
        public bool TriggerModeOption { get { return _triggerModeOption; } set { _triggerModeOption = value; } }

        /// <summary>
        /// This property has its own backing field. Assigning TriggerModeOption leaves this value
        /// unchanged.
        /// </summary>
        private bool _canOperateInTriggerMode;
        /// <summary>
        /// <para>Whether the device has the ability to operate in soft-trigger mode. 
        /// It is the information to control the function relatively, and does not mean the Sensor can be operated in the soft-trigger mode under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to operate in soft-trigger mode.</para>
        /// </summary>
        public bool CanOperateInTriggerMode { get { return _canOperateInTriggerMode; } set { _canOperateInTriggerMode = value; } }

        private bool _waveLengthCorrection;
        /// <summary>
        /// <para>Whether the device has the ability to perform wavelength correction. 
        /// It is the information to control the function relatively, and does not mean the wavelength correction is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to perform wavelength correction.</para>
        /// </summary>
        public bool WaveLengthCorrection { get { return _waveLengthCorrection; } set { _waveLengthCorrection = value; } }

        /// <summary>
        /// Only the flag is stored here. The ID value itself and its range are not held by this
        /// class.
        /// </summary>
        private bool _setUserCalibrationId;
        /// <summary>
        /// <para>Whether the device has the ability to set User Calibration ID(0-999). 
        /// It is the information to control the function relatively, and does not mean setting User Calibration ID(0-999) is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to set User Calibration ID (0-999).</para>
        /// </summary>
        public bool SetUserCalibrationID { get { return _setUserCalibrationId; } set { _setUserCalibrationId = value; } }

        private bool _calibrationInterval;
        /// <summary>
        /// <para>Whether the device has the ability to set calibration interval. 
        /// It is the information to control the function relatively, and does not mean setting calibration interval is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to set calibration interval. </para>
        /// </summary>
        public bool CalibrationInterval { get { return _calibrationInterval; } set { _calibrationInterval = value; } }

        private bool _userIlluminantsSetting;
        /// <summary>
        /// <para>Whether the device has the ability to set up User illuminants. 
        /// It is the information to control the function relatively, and does not mean setting up User illuminants is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor is eligible to set up User illuminants.</para>
        /// </summary>
        public bool UserIlluminantsSetting { get { return _userIlluminantsSetting; } set { _userIlluminantsSetting = value; } }

        private bool _saveSampleTemperature;
        /// <summary>
        /// <para>Whether the device save sample data with temperature correction. 
        /// It is the information to control the function relatively, and does not mean the temperature data with saving Sample is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor device can save sample data with temperature correction.</para>
        /// </summary>
        public bool SaveSampleTemperature { get { return _saveSampleTemperature; } set { _saveSampleTemperature = value; } }

        private bool _simulatedPointer;
        /// <summary>
        /// <para>Whether the device can used Simulated Pointer Function.
        /// It is the information to control the function relatively, and does not mean the Simulated Pointer is achievable under the current condition.</para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor device can use Simulated Pointer Function.</para>
        /// </summary>
        public bool SimulatedPointer { get { return _simulatedPointer; } set { _simulatedPointer = value; } }

        /// <summary>
        /// This flag follows the same pattern as the others: false until a derived model sets it.
        /// </summary>
        private bool _calibrationEnvironmentInformation;
        /// <summary>
        /// <para>Whether the device supports obtaining calibration environment information. 
        /// It is the information to control the function relatively, and does not mean obtaining calibration environment information is achievable under the current condition.
        /// </para>
        /// <para> What value should be set:<br/>
        /// Set it in derivered sensor model if the sensor supports obtaining calibration environment information.</para>
        /// </summary>
        public bool CalibrationEnvironmentInformation
        {
            get { return _calibrationEnvironmentInformation; }
            set { _calibrationEnvironmentInformation = value; }
        }

        #endregion
    }
}
