/*
 * Holds a sensor's current state for data binding: communication and measurement flags,
 * calibration times and plates, annual and wavelength-correction dates, target-count limits,
 * firmware support and the latest inspection result. The constructor fills in starting values, and
 * each property is a plain backing field whose setter goes through Prism's
 * BindableBase.SetProperty. Listeners therefore get PropertyChanged for a property only when its
 * value really changes. The class itself does no validation, derivation or cross-checking between
 * properties, so whatever other code writes is exactly what bound views see.
 */
using DradeVio.Welrevel.Libs.Camera;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Inspection;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Mvvm;
using System;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Deriving from BindableBase is what lets every setter below raise change notifications
    /// without its own event code.
    /// </summary>
    public class SensorStatus : BindableBase, ISensorStatus
    {
        /// <summary>
        /// These five calibration timestamps are nullable and the constructor leaves them unset, so
        /// each stays null until some code assigns a time.
        /// </summary>
        private DateTimeOffset? _lastWhiteCalibration;
        private DateTimeOffset? _lastDarkCalibration;
        private DateTimeOffset? _lastGlossCalibration;
        private DateTimeOffset? _lastUserCalibration;
        private DateTimeOffset? _lastUvAdjustment;
        private bool _canCommunicate;
        private bool _canMeasure;
        private bool _isRemoteMode;
        private SensorStringCharSet _currentCharset;
        private bool _isUserCalibrationMode;
        private SensorCalibrationStatus _calibrationStatus;
        private bool _emitLightStatus;
        private bool _isViewFinderActive;
        /// <summary>
        /// Unlike the calibration timestamps, the annual calibration dates are non-nullable and are
        /// not set in the constructor, so they start at default(DateTime), which is
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _lastAnnualCalibrationDate;
        private DateTime _nextAnnualCalibrationDate;
        /// <summary>
        /// The three plate IDs are not set in the constructor, so each starts at the default value
        /// of its enum type.
        /// </summary>
        private WhiteCalibrationPlateId _whiteCalibrationPlateID;
        private GlossCalibrationPlateId _glossCalibrationPlateID;
        private UserCalibrationPlateId _userCalibrationPlateID;
        private int _maximumTargetCount;
        private int _minimumTargetNumber;
        private DateTime _wavelengthCorrectionWarning;
        private DateTime _wavelengthCorrectionExpired;
        private ICalibrationHistories _calibrationHistories;
        /// <summary>
        /// Nullable, so besides on and off it has a third state, null, which it keeps from
        /// construction until a value is assigned.
        /// </summary>
        private bool? _pointerLedStatus;
        private bool _isFirmwareVersionSupported;
        private SensorWavelengthCorrectionStatus _wavelengthCorrectionStatus;
        private IInspectionExecutionResult _inspectionExecutionResult;

        /// Constructor for SensorStatus.
        public SensorStatus()
        {
            // The sensor character set is taken as ASCII until other code reports a different one.
            _currentCharset = SensorStringCharSet.ASCII;
            _canCommunicate = false;
            _canMeasure = false;
            _isRemoteMode = false;
            _isUserCalibrationMode = false;
            // A new instance always reports that calibration has not been executed.
            _calibrationStatus = SensorCalibrationStatus.CalibrationUnexecuted;
            _emitLightStatus = false;
            // MaximumTargetCount starts at 0 and MinimumTargetNumber at 1; nothing in this class
            // checks one against the other, so code that sets them must keep them consistent.
            _maximumTargetCount = 0;
            _minimumTargetNumber = 1;
            // Both wavelength-correction dates start at DateTime.MinValue, which is the same value
            // the annual dates get by default.
            _wavelengthCorrectionExpired = DateTime.MinValue;
            _wavelengthCorrectionWarning = DateTime.MinValue;
            // A fresh history object is created here, so CalibrationHistories is not null on a new
            // instance unless a caller later assigns null.
            _calibrationHistories = new CalibrationHistories();
            // Wavelength correction starts as NoLicense, and firmware is treated as supported,
            // until the sensor reports otherwise.
            _wavelengthCorrectionStatus = SensorWavelengthCorrectionStatus.NoLicense;
            _isFirmwareVersionSupported = true;
            // Starting from the shared NullInspectionExecutionResult instance, rather than null,
            // lets readers use InspectionExecutionResult straight away without a null check.
            _inspectionExecutionResult = NullInspectionExecutionResult.Instance;
        }

        /// Last time the white calibration was performed.
        public DateTimeOffset? LastWhiteCalibration 
        { 
            get
            {
                return _lastWhiteCalibration;
            }
            set
            {
                // SetProperty assigns the field and raises PropertyChanged, named after this
                // property, only when the new value differs by the default equality comparer.
                // Writing the same time again therefore stays silent, and every setter below works
                // the same way.
                SetProperty(ref _lastWhiteCalibration, value);
            }
        }

        /// Last time the dark calibration was performed.
        public DateTimeOffset? LastDarkCalibration
        {
            get
            {
                return _lastDarkCalibration;
            }
            set
            {
                SetProperty(ref _lastDarkCalibration, value);
            }
        }

        /// Last time the gloss calibration was performed.
        public DateTimeOffset? LastGlossCalibration
        {
            get
            {
                return _lastGlossCalibration;
            }
            set
            {
                SetProperty(ref _lastGlossCalibration, value);
            }
        }

        /// Last time the ultraviolet measurement adjustment was performed.
        public DateTimeOffset? LastUvAdjustment
        {
            get
            {
                return _lastUvAdjustment;
            }
            set
            {
                SetProperty(ref _lastUvAdjustment, value);
            }
        }

        /// Last time the  manual calibration was performed.
        public DateTimeOffset? LastUserCalibration
        {
            get
            {
                return _lastUserCalibration;
            }
            set
            {
                SetProperty(ref _lastUserCalibration, value);
            }
        }

        /// Whether the product is in communication.
        public bool CanCommunicate 
        { 
            get
            {
                return _canCommunicate;
            }
            set
            {
                SetProperty(ref _canCommunicate, value);
            }
        }

        /// Indicate if it can be measured
        public bool CanMeasure 
        {
            get
            {
                return _canMeasure;
            }
            set
            {
                SetProperty(ref _canMeasure, value);
            }
        }

        /// Whether the product is set to remote mode
        public bool IsRemoteTriggerMode 
        {
            get
            {
                return _isRemoteMode;
            }
            set
            {
                SetProperty(ref _isRemoteMode, value);
            }
        }

        /// Character set of the sensor
        public SensorStringCharSet CurrentCharset
        {
            get
            {
                return _currentCharset;
            }
            set
            {
                SetProperty(ref _currentCharset, value);
            }
        }

        /// Whether the user calibration mode
        public bool IsUserCalibrationMode
        {
            get
            {
                return _isUserCalibrationMode;
            }
            set
            {
                SetProperty(ref _isUserCalibrationMode, value);
            }
        }

        /// Calibration status of the sensor
        public SensorCalibrationStatus CalibrationStatus
        {
            get
            {
                return _calibrationStatus;
            }
            set
            {
                SetProperty(ref _calibrationStatus, value);
            }
        }

        public bool EmitLightStatus
        {
            get
            {
                return _emitLightStatus;
            }
            set
            {
                SetProperty(ref _emitLightStatus, value);
            }
        }

        public WhiteCalibrationPlateId WhiteCalibrationPlateID
        {
            get
            {
                return _whiteCalibrationPlateID;
            }
            set
            {
                SetProperty(ref _whiteCalibrationPlateID, value);
            }
        }
        
        public GlossCalibrationPlateId GlossCalibrationPlateID
        {
            get
            {
                return _glossCalibrationPlateID;
            }
            set
            {
                SetProperty(ref _glossCalibrationPlateID, value);
            }
        }

        public UserCalibrationPlateId UserCalibrationPlateID
        {
            get
            {
                return _userCalibrationPlateID;
            }
            set
            {
                SetProperty(ref _userCalibrationPlateID, value);
            }
        }

        /// The last annual calibration date of the sensor.
        public DateTime LastAnnualCalibrationDate
        {
            get
            {
                return _lastAnnualCalibrationDate;
            }
            set
            {
                SetProperty(ref _lastAnnualCalibrationDate, value);
            }
        }

        /// The next annual calibration date of the sensor.
        public DateTime NextAnnualCalibrationDate
        {
            get
            {
                return _nextAnnualCalibrationDate;
            }
            set
            {
                SetProperty(ref _nextAnnualCalibrationDate, value);
            }
        }
        public int MaximumTargetCount
        {
            get
            {
                return _maximumTargetCount;
            }
            set
            {
                SetProperty(ref _maximumTargetCount, value);
            }
        }

        public int MinimumTargetNumber
        {
            get
            {
                return _minimumTargetNumber;
            }
            set
            {
                SetProperty(ref _minimumTargetNumber, value);
            }
        }
        public ICalibrationHistories CalibrationHistories
        {
            get
            {
                return _calibrationHistories;
            }
            set
            {
                // The notification here is for swapping in a different history object. Changes
                // made inside the existing object raise nothing through this property.
                SetProperty(ref _calibrationHistories, value);
            }
        }

        public bool IsViewFinderActive
        {
            get
            {
                return _isViewFinderActive;
            }
            set
            {
                SetProperty(ref _isViewFinderActive, value);
            }
        }

        /// A warning (or the last warning) that a wavelength calibration correction will be required. 
        public DateTime WavelengthCorrectionWarningDate
        {
            get
            {
                return _wavelengthCorrectionWarning;
            }
            set
            {
                SetProperty(ref _wavelengthCorrectionWarning, value);
            }
        }
        /// Expiry date for the wavelength correction that is to be performed. 
        public DateTime WavelengthCorrectionExpiredDate
        {
            get
            {
                return _wavelengthCorrectionExpired;
            }
            set
            {
                SetProperty(ref _wavelengthCorrectionExpired, value);
            }
        }

        public bool? PointerLedStatus
        {
            get
            {
                return _pointerLedStatus;
            }
            set
            {
                // Assigning null after a true or false counts as a change and raises a
                // notification, just like switching between true and false.
                SetProperty(ref _pointerLedStatus, value);
            }
        }

        public SensorWavelengthCorrectionStatus WavelengthCorrectionStatus
        {
            get
            {
                return _wavelengthCorrectionStatus;
            }
            set
            {
                SetProperty(ref _wavelengthCorrectionStatus, value);
            }
        }

        public bool IsFirmwareVersionSupported
        {
            get
            {
                return _isFirmwareVersionSupported;
            }
            set
            {
                SetProperty(ref _isFirmwareVersionSupported, value);
            }
        }

        /// Inspection
        public IInspectionExecutionResult InspectionExecutionResult
        {
            get
            {
                return _inspectionExecutionResult;
            }
            set
            {
                // Assigning null here replaces the shared null-object instance set in the
                // constructor, so readers would then have to handle null.
                SetProperty(ref _inspectionExecutionResult, value);
            }
        }
    }
}
