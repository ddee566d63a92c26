/*
 * Collects the values of a UV result through chained setters that each return the same builder.
 * Build then fills in missing defaults, checks the required values and passes the builder itself
 * to the UvResultData constructor, which reads it through the internal underscore-suffixed
 * getters. Build writes its defaults back into the builder's own fields, so a second Build on the
 * same builder reuses the ID and date the first one chose. Two flags record whether a standard ID
 * and a sensor serial were supplied at all, because their values alone cannot show that.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public class UvResultDataBuilder
    {
        private Guid _resultID;
        private Guid _usedStandardID;
        private UvMeasAreaEnum _measArea;
        private UvAdjustModeEnum _uvAdjustMode;
        private UVAdjustCondtionEnum _uvAdjustCondtion;
        private UvSpecularComponentEnum _uvSpecComp;
        private DateTime? _registeredDate;
        private DeviceSerial _sensorSerial;
        /// <summary>
        /// Holds coefficient data keyed by specular component. It is created empty in the
        /// constructor and filled only through AddCoefData, and the getter below returns this same
        /// instance rather than a copy.
        /// </summary>
        private Dictionary<SpecularComponentEnum, UvAdjustCoefData> _resultParam;

        /// <summary>
        /// These flags become true as soon as UsedStandardID or SensorSerial is called, even when
        /// the value passed is Guid.Empty or null, and nothing resets them to false.
        /// </summary>
        private bool _isEnableStandardID;
        private bool _isEnableSensorSerial;

        internal Guid ResultID_
        {
            get { return _resultID; }
        }
        internal Guid UsedStandardID_
        {
            get { return _usedStandardID; }
        }
        internal UvMeasAreaEnum MeasArea_
        {
            get { return _measArea; }
        }
        internal UvAdjustModeEnum UvAdjustMode_
        {
            get { return _uvAdjustMode; }
        }
        internal UVAdjustCondtionEnum UVAdjustCondition_
        {
            get { return _uvAdjustCondtion; }
        }
        internal UvSpecularComponentEnum UvSpecularComponent_
        {
            get { return _uvSpecComp; }
        }
        internal DateTime? RegisteredDate_
        {
            get { return _registeredDate; }
        }
        internal DeviceSerial SensorSerial_
        {
            get { return _sensorSerial; }
        }
        internal Dictionary<SpecularComponentEnum, UvAdjustCoefData> UvResultParameter_
        {
            get { return _resultParam; }
        }
        internal bool IsEnableStandardID_
        {
            get { return _isEnableStandardID; }
        }
        internal bool IsEnableSensorSerial_
        {
            get { return _isEnableSensorSerial; }
        }

        //*******************************************************
        // method
        //*******************************************************

        public UvResultDataBuilder()
        {
            this._resultParam = new Dictionary<SpecularComponentEnum, UvAdjustCoefData>();
        }

        /// <summary>
        /// Guid.Empty passed here is not kept, because Build replaces it with a new Guid.
        /// </summary>
        public UvResultDataBuilder ResultGuid(Guid id)
        {
            this._resultID = id;
            return this;
        }

        public UvResultDataBuilder UsedStandardID(Guid id)
        {
            this._usedStandardID = id;
            this._isEnableStandardID = true;
            return this;
        }

        public UvResultDataBuilder MeasArea(UvMeasAreaEnum area)
        {
            this._measArea = area;
            return this;
        }

        public UvResultDataBuilder UvAdjustMode(UvAdjustModeEnum mode)
        {
            this._uvAdjustMode = mode;
            return this;
        }

        public UvResultDataBuilder UvAdjustCondition(UVAdjustCondtionEnum condition)
        {
            this._uvAdjustCondtion = condition;
            return this;
        }

        public UvResultDataBuilder UvSpecularComponent(UvSpecularComponentEnum spec)
        {
            this._uvSpecComp = spec;
            return this;
        }

        /// <summary>
        /// A null date is accepted here, and Build then substitutes the current local time.
        /// </summary>
        public UvResultDataBuilder RegisteredDate(DateTime? date)
        {
            this._registeredDate = date;
            return this;
        }

        public UvResultDataBuilder SensorSerial(DeviceSerial serial)
        {
            this._sensorSerial = serial;
            this._isEnableSensorSerial = true;
            return this;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the same specular component is added twice,
        /// so each component can carry only one entry.
        /// </summary>
        public UvResultDataBuilder AddCoefData(SpecularComponentEnum spec, UvAdjustCoefData data)
        {
            this._resultParam.Add(spec, data);
            return this;
        }

        public UvResultData Build()
        {
            // The defaults are assigned before the assertions, so the ID and date are written into
            // the builder even when a check below then fails.
            if (this._resultID == Guid.Empty)
            {
                _resultID = Guid.NewGuid();
            }

            if (!IsSetDateTime(this._registeredDate))
            {
                this._registeredDate = DateTime.Now;
            }

            // Only two values are required: at least one coefficient entry, and a specular
            // component other than UV_None. Every other field may keep its default.
            WelrevelAssert.Assert(this._resultParam.Any(), nameof(Build), nameof(DradeVio.Welrevel.Libs.Core.UV.UvResultDataBuilder), 94);
            WelrevelAssert.Assert((this._uvSpecComp != UvSpecularComponentEnum.UV_None), nameof(Build), nameof(DradeVio.Welrevel.Libs.Core.UV.UvResultDataBuilder), 95);

            return new UvResultData(this);
        }

        /// <summary>
        /// Only HasValue is checked, so any non-null date counts as set, including
        /// DateTime.MinValue.
        /// </summary>
        private bool IsSetDateTime(DateTime? date)
        {
            return date.HasValue;
        }
    }
}
