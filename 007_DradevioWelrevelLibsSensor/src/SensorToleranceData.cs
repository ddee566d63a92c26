using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Plain tolerance settings; unlike SensorStatus these setters raise no change notification, so
    /// a bound UI does not see updates made directly.
    /// </summary>
    public class SensorToleranceData : ISensorToleranceData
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
                // No range checking is applied; any limits stated in these comments are not
                // enforced by the setters.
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
        /// Warning tolerance level value
        /// 0～99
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
            set
            {
                // The 0 to 99 range is documented but not enforced; out-of-range values are stored
                // as given.
                _WarningLevel = value;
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
        /// Whether the specific tolerance value is enabled.

        private bool _EnabledToleranceValue;
        /// Whether the specific tolerance value is enabled.
        /// &lt;remarks&gt;Whether the specific tolerance value is enabled.&lt;/remarks&gt;
        public bool EnabledToleranceValue
        {
            get
            {
                return _EnabledToleranceValue;
            }
            set
            {
                _EnabledToleranceValue = value;
            }
        }

        /// Tolerance value.
        /// The granularity of the tolerance value depends on the data type.
        /// ・Integer type, → 0 to 255
        /// ・Single precision floating point type; → 0 to 2,147,483,647.
        /// ・Double precision floating point; → 0 to 2,147,483,647.
        private double _ToleranceValue;
        /// Tolerance value.
        /// The granularity of the tolerance value depends on the data type.
        /// ・Integer type, → 0 to 255
        /// ・Single precision floating point type; → 0 to 2,147,483,647.
        /// ・Double precision floating point; → 0 to 2,147,483,647.
        /// &lt;remarks&gt;Tolerance value.
        /// The granularity of the tolerance value depends on the data type.
        /// ・Integer type, → 0 to 255
        /// ・Single precision floating point type; → 0 to 2,147,483,647.
        /// ・Double precision floating point; → 0 to 2,147,483,647.&lt;/remarks&gt;
        public double ToleranceValue
        {
            get
            {
                return _ToleranceValue;
            }
            set
            {
                // Stored as double whatever the data type; the integer range of 0 to 255 is not
                // checked or rounded here.
                _ToleranceValue = value;
            }
        }
        /// Whether the tolerance upper limit value can be set?

        private bool _EnabledToleranceUpperValue;
        /// Whether the tolerance upper limit value can be set?
        /// &lt;remarks&gt;Whether the tolerance upper limit value can be set?&lt;/remarks&gt;
        public bool EnabledToleranceUpperValue
        {
            get
            {
                return _EnabledToleranceUpperValue;
            }
            set
            {
                _EnabledToleranceUpperValue = value;
            }
        }
        /// Tolerance upper limit value.
        /// The granularity of the tolerance upper limit value depends on the data type.
        /// ・Integer type, → 0 to 255
        /// ・Single precision floating point type; → 0 to 2,147,483,647.
        /// ・Double precision floating point; → 0 to 2,147,483,647.
        private double _ToleranceUpperValue;
        /// Tolerance upper limit value.
        /// The granularity of the tolerance upper limit value depends on the data type.
        /// ・Integer type, → 0 to 255
        /// ・Single precision floating point type; → 0 to 2,147,483,647.
        /// ・Double precision floating point; → 0 to 2,147,483,647.
        /// &lt;remarks&gt;Tolerance upper limit value.
        /// The granularity of the tolerance upper limit value depends on the data type.
        /// ・Integer type, → 0 to 255
        /// ・Single precision floating point type; → 0 to 2,147,483,647.
        /// ・Double precision floating point; → 0 to 2,147,483,647.&lt;/remarks&gt;
        public double ToleranceUpperValue
        {
            get
            {
                return _ToleranceUpperValue;
            }
            set
            {
                _ToleranceUpperValue = value;
            }
        }
        /// Whether the tolerance lower limit value can be set?

        private bool _EnabledToleranceLowerValue;
        /// Whether the tolerance lower limit value can be set?
        /// &lt;remarks&gt;Whether the tolerance lower limit value can be set?&lt;/remarks&gt;
        public bool EnabledToleranceLowerValue
        {
            get
            {
                return _EnabledToleranceLowerValue;
            }
            set
            {
                _EnabledToleranceLowerValue = value;
            }
        }
        /// Tolerance lower limit value.
        /// The granularity of the tolerance lower limit value depends on the data type.
        /// ・Integer type, → 0 to 255
        /// ・Single precision floating point type; → 0 to 2,147,483,647.
        /// ・Double precision floating point; → 0 to 2,147,483,647.
        private double _ToleranceLowerValue;
        /// Tolerance lower limit value.
        /// The granularity of the tolerance lower limit value depends on the data type.
        /// ・Integer type, → 0 to 255
        /// ・Single precision floating point type; → 0 to 2,147,483,647.
        /// ・Double precision floating point; → 0 to 2,147,483,647.
        /// &lt;remarks&gt;Tolerance lower limit value.
        /// The granularity of the tolerance lower limit value depends on the data type.
        /// ・Integer type, → 0 to 255
        /// ・Single precision floating point type; → 0 to 2,147,483,647.
        /// ・Double precision floating point; → 0 to 2,147,483,647.&lt;/remarks&gt;
        public double ToleranceLowerValue
        {
            get
            {
                return _ToleranceLowerValue;
            }
            set
            {
                _ToleranceLowerValue = value;
            }
        }

        /// <summary>
        /// This overload takes the interface type, so it does not override object.Equals and
        /// GetHashCode is unchanged; hash-based collections will not use this equality.
        /// </summary>
        public virtual bool Equals(ISensorToleranceData otherObject)
        {
            // Equality is derived from Compare, which returns only 0 or -1, so it is an equality
            // test rather than an ordering.
            return Compare(this, otherObject) == 0;
        }

        /// <summary>
        /// Returns 0 when every listed field matches and -1 otherwise; it never returns a positive
        /// value, so it cannot be used for sorting.
        /// </summary>
        public int Compare(ISensorToleranceData a, ISensorToleranceData b)
        {
            // Only b is type-checked; if a is not a SensorToleranceData, objA is null and the
            // first field access throws NullReferenceException.
            if (!(b is SensorToleranceData)) return -1;
            // The "as" casts cannot yield null for objB after the check above, since "is" already
            // rejected null and other types.
            var objA = a as SensorToleranceData;
            var objB = b as SensorToleranceData;

            if (objA.ToleranceDataType != objB.ToleranceDataType) return -1;
            if (objA.ToleranceType != objB.ToleranceType) return -1;
            if (objA.ToleranceId != objB.ToleranceId) return -1;
            if (objA.WarningLevel != objB.WarningLevel) return -1;
            if (objA.Observer != objB.Observer) return -1;
            if (objA.Illuminant != objB.Illuminant) return -1;
            // Exact double comparison: values that differ only by rounding, such as 0.1 + 0.2
            // against 0.3, count as different.
            if (objA.ParametricValueL != objB.ParametricValueL) return -1;
            if (objA.ParametricValueC != objB.ParametricValueC) return -1;
            if (objA.ParametricValueH != objB.ParametricValueH) return -1;
            // Enabled flags and their values are compared independently, so a differing value
            // still breaks equality even when its flag is false.
            if (objA.EnabledToleranceValue != objB.EnabledToleranceValue) return -1;
            if (objA.ToleranceValue != objB.ToleranceValue) return -1;
            if (objA.EnabledToleranceUpperValue != objB.EnabledToleranceUpperValue) return -1;
            if (objA.ToleranceUpperValue != objB.ToleranceUpperValue) return -1;
            if (objA.EnabledToleranceLowerValue != objB.EnabledToleranceLowerValue) return -1;
            if (objA.ToleranceLowerValue != objB.ToleranceLowerValue) return -1;

            return 0;
        }

        /// Fully copies SensorToleranceData.
        /// With IClonable, the number of method arguments does not match the interface requirements, 
        /// so we will use a new approach.
        /// A fully copied SensorToleranceData instance.
        public virtual ISensorToleranceData DeepCopy()
        {
            // Every property is a value type or enum, so copying each one gives a fully
            // independent instance; a property added to the class must be added here and in
            // Compare.
            return new SensorToleranceData
            {
                ToleranceDataType = ToleranceDataType,
                ToleranceType = ToleranceType,
                ToleranceId = ToleranceId,
                WarningLevel = WarningLevel,
                Observer = Observer,
                Illuminant = Illuminant,
                ParametricValueL = ParametricValueL,
                ParametricValueC = ParametricValueC,
                ParametricValueH = ParametricValueH,
                EnabledToleranceValue = EnabledToleranceValue,
                ToleranceValue = ToleranceValue,
                EnabledToleranceUpperValue = EnabledToleranceUpperValue,
                ToleranceUpperValue = ToleranceUpperValue,
                EnabledToleranceLowerValue = EnabledToleranceLowerValue,
                ToleranceLowerValue = ToleranceLowerValue
            };
        }
    }
}
