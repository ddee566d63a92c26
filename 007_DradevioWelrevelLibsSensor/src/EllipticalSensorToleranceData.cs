using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Elliptical tolerance settings; Equals and DeepCopy cover different field sets, as noted at
    /// Compare.
    /// </summary>
    public class EllipticalSensorToleranceData : ISensorToleranceData
    {
        /// Tolerance setting data type

        private ToleranceDataTypeEnum _ToleranceDataType;
        /// Tolerance setting data type
        /// &lt;remarks&gt;Tolerance setting data type&lt;/remarks&gt;
        public ToleranceDataTypeEnum ToleranceDataType
        {
            get
            {
                return _ToleranceDataType;
            }
            set
            {
                _ToleranceDataType = value;
            }
        }
        /// Tolerance type

        private SensorToleranceTypeEnum _ToleranceType;
        /// Tolerance type
        /// &lt;remarks&gt;Tolerance type&lt;/remarks&gt;
        public SensorToleranceTypeEnum ToleranceType
        {
            get
            {
                return _ToleranceType;
            }
            set
            {
                _ToleranceType = value;
            }
        }
        /// Tolerance ID

        private SensorToleranceIdEnum _ToleranceId;
        /// Tolerance ID
        /// &lt;remarks&gt;Tolerance ID&lt;/remarks&gt;
        public SensorToleranceIdEnum ToleranceId
        {
            get
            {
                return _ToleranceId;
            }
            set
            {
                _ToleranceId = value;
            }
        }


        /// Chromatic Aberration
        /// Effective data can be set to as appropriate depending on the tolerance type (ToleranceType).
        /// Color difference formula (color data specification) setting
        /// When the tolerance type is L*a*b*/ΔE*ab → 0: CIE1976
        private SensorObserverEnum _Observer;
        /// Chromatic Aberration
        /// Effective data can be set to as appropriate depending on the tolerance type (ToleranceType).
        /// Color difference formula (color data specification) setting
        /// When the tolerance type is L*a*b*/ΔE*ab → 0: CIE1976
        /// &lt;remarks&gt;Chromatic Aberration
        /// Effective data can be set to as appropriate depending on the tolerance type (ToleranceType).
        /// Color difference formula (color data specification) setting
        /// When the tolerance type is L*a*b*/ΔE*ab → 0: CIE1976&lt;/remarks&gt;
        public SensorObserverEnum Observer
        {
            get
            {
                return _Observer;
            }
            set
            {
                _Observer = value;
            }
        }
        /// Color difference formula (light source setting).
        /// Valid when the tolerance type to be used in the color tolerance is ΔE00 (color difference CIE2000)
        private SensorIlluminantEnum _Illuminant;
        /// Color difference formula (light source setting).
        /// Valid when the tolerance type to be used in the color tolerance is ΔE00 (color difference CIE2000)
        /// &lt;remarks&gt;Color difference formula (light source setting).
        /// Valid when the tolerance type to be used in the color tolerance is ΔE00 (color difference CIE2000)&lt;/remarks&gt;
        public SensorIlluminantEnum Illuminant
        {
            get
            {
                return _Illuminant;
            }
            set
            {
                _Illuminant = value;
            }
        }
        /// Parameter metric system L (only if ΔE00 is active)
        private double _ParametricValueL;
        /// Parameter metric system L (only if ΔE00 is active)
        /// &lt;remarks&gt;Parameter metric system L (only if ΔE00 is active)&lt;/remarks&gt;
        public double ParametricValueL
        {
            get
            {
                return _ParametricValueL;
            }
            set
            {
                _ParametricValueL = value;
            }
        }
        /// Parameter metric system C (only if ΔE00 is active)

        private double _ParametricValueC;
        /// Parameter metric system C (only if ΔE00 is active)
        /// &lt;remarks&gt;Parameter metric system C (only if ΔE00 is active)&lt;/remarks&gt;
        public double ParametricValueC
        {
            get
            {
                return _ParametricValueC;
            }
            set
            {
                _ParametricValueC = value;
            }
        }
        /// Parameter metric system H (only if ΔE00 is active)

        private double _ParametricValueH;
        /// Parameter metric system H (only if ΔE00 is active)
        /// &lt;remarks&gt;Parameter metric system H (only if ΔE00 is active)&lt;/remarks&gt;
        public double ParametricValueH
        {
            get
            {
                return _ParametricValueH;
            }
            set
            {
                _ParametricValueH = value;
            }
        }
        /// Warning tolerance level value

        private int _WarningLevel;
        /// Warning tolerance level value
        /// &lt;remarks&gt;Warning tolerance level value
        /// 0～99&lt;/remarks&gt;
        public int WarningLevel
        {
            get
            {
                return _WarningLevel;
            }
            // As in the plain tolerance class, the documented 0 to 99 range is not enforced.
            set
            {
                _WarningLevel = value;
            }
        }
        /// Size/placement label title

        private string _SizeAndLocationTitle;
        /// Size/placement label title
        /// &lt;remarks&gt;Size/placement label title&lt;/remarks&gt;
        public string SizeAndLocationTitle
        {
            get
            {
                return _SizeAndLocationTitle;
            }
            set
            {
                _SizeAndLocationTitle = value;
            }
        }
        /// Tolerance value.
        /// Round the double precision floating point to the nearest first decimal place before handling.
        private double _ToleranceValue;
        /// Tolerance value.
        /// Round the double precision floating point to the nearest first decimal place before handling.
        /// &lt;remarks&gt;Tolerance value.
        /// Round the double precision floating point to the nearest first decimal place before handling.&lt;/remarks&gt;
        public double ToleranceValue
        {
            get
            {
                return _ToleranceValue;
            }
            set
            {
                // The one-decimal rounding described for this value is not done in the setter;
                // callers must round before storing, e.g. 1.26 stays 1.26 here.
                _ToleranceValue = value;
            }
        }
        /// Tolerance adjustment value.
        /// Round the double precision floating point to the nearest first decimal place before handling.
        private double _ToleranceIncrement;
        /// Tolerance adjustment value.
        /// Round the double precision floating point to the nearest first decimal place before handling.
        /// &lt;remarks&gt;Tolerance adjustment value.
        /// Round the double precision floating point to the nearest first decimal place before handling.&lt;/remarks&gt;
        public double ToleranceIncrement
        {
            get
            {
                return _ToleranceIncrement;
            }
            set
            {
                _ToleranceIncrement = value;
            }
        }
        /// Tolerance mask.
        private string _ToleranceMask;
        /// Tolerance mask.
        /// &lt;remarks&gt;Tolerance mask.&lt;/remarks&gt;
        public string ToleranceMask
        {
            get
            {
                return _ToleranceMask;
            }
            set
            {
                _ToleranceMask = value;
            }
        }
        /// Tolerance maximum (Tolerance maximum is allowed to be 0 but cannot be NULL).
        /// Round the double precision floating point to the nearest first decimal place before handling.

        private double _ToleranceMaxValue;
        /// Tolerance maximum (Tolerance maximum is allowed to be 0 but cannot be NULL).
        /// Round the double precision floating point to the nearest first decimal place before handling.
        /// &lt;remarks&gt;Tolerance maximum (Tolerance maximum is allowed to be 0 but cannot be NULL).
        /// Round the double precision floating point to the nearest first decimal place before handling.&lt;/remarks&gt;
        public double ToleranceMaxValue
        {
            get
            {
                return _ToleranceMaxValue;
            }
            set
            {
                // Being a non-nullable double, this value can never be null; a missing maximum
                // reads as 0, which the rule above allows.
                _ToleranceMaxValue = value;
            }
        }
        /// Tolerance minimum (Tolerance minimum is allowed to be 0 but cannot be NULL).
        /// Round the double precision floating point to the nearest first decimal place before handling.

        private double _ToleranceMinValue;
        /// Tolerance minimum (Tolerance minimum is allowed to be 0 but cannot be NULL).
        /// Round the double precision floating point to the nearest first decimal place before handling.
        /// &lt;remarks&gt;Tolerance minimum (Tolerance minimum is allowed to be 0 but cannot be NULL).
        /// Round the double precision floating point to the nearest first decimal place before handling.&lt;/remarks&gt;
        public double ToleranceMinValue
        {
            get
            {
                return _ToleranceMinValue;
            }
            set
            {
                _ToleranceMinValue = value;
            }
        }
        /// Internal offset value

        private double _OffsetValue;
        /// Internal offset value
        /// &lt;remarks&gt;Internal offset value&lt;/remarks&gt;
        public double OffsetValue
        {
            get
            {
                return _OffsetValue;
            }
            set
            {
                _OffsetValue = value;
            }
        }
        /// Rotation on plane label title

        private string _RotationOnPlaneTitle;
        /// Rotation on plane label title
        /// &lt;remarks&gt;Rotation on plane label title&lt;/remarks&gt;
        public string RotationOnPlaneTitle
        {
            get
            {
                return _RotationOnPlaneTitle;
            }
            set
            {
                _RotationOnPlaneTitle = value;
            }
        }
        /// L*a*b*/XYZ selection
        /// Valid only in the case of 3D ellipse.
        private bool _IsYxy;
        /// L*a*b*/XYZ selection
        /// Valid only in the case of 3D ellipse.
        /// &lt;remarks&gt;L*a*b*/XYZ selection
        /// Valid only in the case of 3D ellipse.&lt;/remarks&gt;
        public bool IsYxy
        {
            get
            {
                return _IsYxy;
            }
            set
            {
                // This flag is stored regardless of whether the ellipse is three-dimensional; the
                // validity rule is up to the caller.
                _IsYxy = value;
            }
        }
        /// Rotation on plane value
        /// Round the double precision floating point to the nearest first decimal place before handling.

        private double _TiltValue;
        /// Rotation on plane value
        /// Round the double precision floating point to the nearest first decimal place before handling.
        /// &lt;remarks&gt;Rotation on plane value
        /// Round the double precision floating point to the nearest first decimal place before handling.&lt;/remarks&gt;
        public double TiltValue
        {
            get
            {
                return _TiltValue;
            }
            set
            {
                _TiltValue = value;
            }
        }

        /// <summary>
        /// Like the plain class, this overload leaves object.Equals and GetHashCode untouched.
        /// </summary>
        public virtual bool Equals(ISensorToleranceData otherObject)
        {
            return Compare(this, otherObject) == 0;
        }

        /// <summary>
        /// Equality covers only the fields listed below; SizeAndLocationTitle, ToleranceIncrement,
        /// ToleranceMask, ToleranceMaxValue, ToleranceMinValue, RotationOnPlaneTitle and IsYxy are
        /// not compared, so two objects differing only in those are treated as equal.
        /// </summary>
        public int Compare(ISensorToleranceData a, ISensorToleranceData b)
        {
            // A plain SensorToleranceData is never equal to an elliptical one, since this check
            // rejects it; an a of the wrong type makes objA null and throws below.
            if (!(b is EllipticalSensorToleranceData)) return -1;
            var objA = a as EllipticalSensorToleranceData;
            var objB = b as EllipticalSensorToleranceData;

            if (objA.ToleranceDataType != objB.ToleranceDataType) return -1;
            if (objA.ToleranceType != objB.ToleranceType) return -1;
            if (objA.ToleranceId != objB.ToleranceId) return -1;
            if (objA.WarningLevel != objB.WarningLevel) return -1;
            if (objA.Observer != objB.Observer) return -1;
            if (objA.Illuminant != objB.Illuminant) return -1;
            if (objA.ParametricValueL != objB.ParametricValueL) return -1;
            if (objA.ParametricValueC != objB.ParametricValueC) return -1;
            if (objA.ParametricValueH != objB.ParametricValueH) return -1;
            // Doubles are compared exactly, so a value rounded to one decimal and an unrounded one
            // count as different, e.g. 1.2 against 1.24.
            if (objA.ToleranceValue != objB.ToleranceValue) return -1;
            if (objA.OffsetValue != objB.OffsetValue) return -1;
            if (objA.TiltValue != objB.TiltValue) return -1;

            return 0;
        }

        /// Fully copies SensorToleranceData.
        /// With IClonable, the number of method arguments does not match the interface requirements, 
        /// so we will use a new approach.
        /// A fully copied SensorToleranceData instance.
        public virtual ISensorToleranceData DeepCopy()
        {
            // Unlike Compare, the copy includes every property; the string properties are shared
            // references, which is harmless because .NET strings are immutable.
            return new EllipticalSensorToleranceData
            {
                ToleranceDataType = ToleranceDataType,
                ToleranceType = ToleranceType,
                ToleranceId = ToleranceId,
                Observer = Observer,
                Illuminant = Illuminant,
                ParametricValueL = ParametricValueL,
                ParametricValueC = ParametricValueC,
                ParametricValueH = ParametricValueH,
                WarningLevel = WarningLevel,
                SizeAndLocationTitle = SizeAndLocationTitle,
                ToleranceValue = ToleranceValue,
                ToleranceIncrement = ToleranceIncrement,
                ToleranceMask = ToleranceMask,
                ToleranceMaxValue = ToleranceMaxValue,
                ToleranceMinValue = ToleranceMinValue,
                OffsetValue = OffsetValue,
                RotationOnPlaneTitle = RotationOnPlaneTitle,
                IsYxy = IsYxy,
                TiltValue = TiltValue
            };
        }
    }
}
