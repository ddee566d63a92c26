/*
 * Gathers the values of a standard UV data record through chained setters that each return the
 * same builder. Build then fills in defaults for the registered date and the ID, checks the
 * required fields and passes itself to the internal UvStandardData constructor, which copies the
 * values through the underscore-suffixed getters. The StandardID and RegisteredDate setters are
 * internal, so callers outside the assembly get a generated ID and the build time. Build stores
 * its defaults in the builder's fields, so building twice gives the same ID and date.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    /// <summary>標準UVデータ情報を生成するビルダークラスです。</summary>
    public class UvStandardDataBuilder
    {
        //*******************************************************
        // field
        //*******************************************************
        private UvAdjustModeEnum _mode;
        private UVAdjustCondtionEnum _condition;
        private UvSpecularComponentEnum _uvSpecComp;
        private UvMeasAreaEnum _measArea;
        private Guid _standardId;
        private string _name;
        /// <summary>
        /// Created in the constructor and handed by reference to each UvStandardData built from
        /// this builder, so a later AddList call also changes the ParameterList of those objects.
        /// </summary>
        private Dictionary<Core.Property.SpecularComponentEnum, IUvInputParameter> _paramList;
        private DateTime? _calibrationDate;
        private DateTime?  _registeredDate;
        private DateTime? _expiredDate;
        private string _comment;

        //*******************************************************
        // property
        //*******************************************************
        internal UvAdjustModeEnum UvAdjustMode_
        {
            get { return _mode; }
        }
        internal UVAdjustCondtionEnum UvAdjustCondition_
        {
            get { return _condition; }
        }
        internal UvMeasAreaEnum MeasArea_
        {
            get { return _measArea; }
        }
        internal UvSpecularComponentEnum UvSpecularComponent_
        {
            get { return _uvSpecComp; }
        }
        internal Dictionary<Core.Property.SpecularComponentEnum, IUvInputParameter> ParameterList_
        {
            get { return _paramList; }
        }
        internal Guid StandardId_
        {
            get { return _standardId; }
        }
        internal string Name_
        {
            get { return _name; }
        }
        internal DateTime? CalibrationDate_
        {
            get { return _calibrationDate; }
        }
        internal DateTime? RegisteredDate_
        {
            get { return _registeredDate; }
        }
        internal DateTime? ExpiredDate_
        {
            get { return _expiredDate; }
        }
        internal string Comment_
        {
            get { return _comment; }
        }

        //*******************************************************
        // method
        //*******************************************************
        public UvStandardDataBuilder()
        {
            _paramList = new Dictionary<Core.Property.SpecularComponentEnum, IUvInputParameter>();
        }

        public UvStandardDataBuilder UvSpecularComponent(UvSpecularComponentEnum uvspec)
        {
            this._uvSpecComp = uvspec;

            return this;
        }

        public UvStandardDataBuilder UvAdjustMode(UvAdjustModeEnum mode)
        {
            this._mode = mode;

            return this;
        }

        public UvStandardDataBuilder UvAdjustCondition(UVAdjustCondtionEnum cond)
        {
            this._condition = cond;

            return this;
        }

        /// <summary>
        /// Dictionary.Add rejects a second parameter for the same specular component with an
        /// ArgumentException.
        /// </summary>
        public UvStandardDataBuilder AddList(Core.Property.SpecularComponentEnum specComp, IUvInputParameter param)
        {
            this._paramList.Add(specComp, param);
            return this;
        }

        public UvStandardDataBuilder Name(string name)
        {
            this._name = name;
            return this;
        }

        public UvStandardDataBuilder MeasArea(UvMeasAreaEnum area)
        {
            this._measArea = area;
            return this;
        }

        /// <summary>
        /// A null date is ignored rather than stored, so CalibrationDate(x) followed by
        /// CalibrationDate(null) keeps x. ExpiredDate behaves the same way.
        /// </summary>
        public UvStandardDataBuilder CalibrationDate(DateTime? date)
        {
            if (this.IsSetDateTime(date))
            {
                this._calibrationDate = date;
            }
            return this;
        }

        public UvStandardDataBuilder ExpiredDate(DateTime? date)
        {
            if (this.IsSetDateTime(date))
            {
                this._expiredDate = date;
            }
            return this;
        }

        public UvStandardDataBuilder Comment(string comment)
        {
            this._comment = comment;
            return this;
        }

        public UvStandardData Build()
        {
            // This runs before the assertions, so the defaults are written even when a check then
            // fails.
            if (!IsSetDateTime(this._registeredDate))
            {
                this._registeredDate = DateTime.Now;
            }

            if (this._standardId == Guid.Empty)
            {
                _standardId = Guid.NewGuid();
            }

            // Mode, condition and specular component must each differ from their None values, and
            // the parameter list must hold at least one entry. Name, comment, measurement area and
            // the optional dates are not checked.
            WelrevelAssert.Assert((this._mode != UvAdjustModeEnum.Mode_None), nameof(Build), nameof(DradeVio.Welrevel.Libs.Core.UV.UvStandardDataBuilder), 103);
            WelrevelAssert.Assert((this._condition != UVAdjustCondtionEnum.UVCond_None), nameof(Build), nameof(DradeVio.Welrevel.Libs.Core.UV.UvStandardDataBuilder), 104);
            WelrevelAssert.Assert((this._uvSpecComp != UvSpecularComponentEnum.UV_None), nameof(Build), nameof(DradeVio.Welrevel.Libs.Core.UV.UvStandardDataBuilder), 105);
            WelrevelAssert.Assert(this._paramList.Any(), nameof(Build), nameof(DradeVio.Welrevel.Libs.Core.UV.UvStandardDataBuilder), 106);

            return new UvStandardData(this);
        }

        /// <summary>
        /// Guid.Empty is allowed here, and Build replaces it with a new Guid.
        /// </summary>
        internal UvStandardDataBuilder StandardID(Guid id)
        {
            this._standardId = id;
            return this;
        }

        /// <summary>
        /// Unlike CalibrationDate, this stores a null, and Build then substitutes the current local
        /// time.
        /// </summary>
        internal UvStandardDataBuilder RegisteredDate(DateTime? date)
        {
            this._registeredDate = date;
            return this;
        }

        private bool IsSetDateTime(DateTime? date)
        {
            return date.HasValue;
        }
    }
}
