/*
 * Carries the criteria for searching UV standards. These are lists of allowed adjust modes,
 * specular components, measurement areas and adjust conditions, plus a name and from/to date pairs
 * for the registered, calibration and expiry dates. It only stores these values and applies no
 * filtering itself.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.UV;

namespace DradeVio.Welrevel.Libs.Core
{
    public class UvStandardSearchCondition
    {
        private List<UvAdjustModeEnum> _UvAdjustMode;

        private List<UvSpecularComponentEnum> _UvSpecularComponent;

        private List<UvMeasAreaEnum> _MeasArea;

        private List<UVAdjustCondtionEnum> _UvAdjustCondition;

        private string _Name;

        private DateTime? _RegisteredFromDate;

        private DateTime? _RegisteredToDate;

        private DateTime? _CalibrationFromDate;

        private DateTime? _CalibrationToDate;

        private DateTime? _ExpiredFromDate;

        private DateTime? _ExpiredToDate;

        /// <summary>
        /// The four lists start empty rather than null, so callers can add to them straight away;
        /// the name and all six dates start as null.
        /// </summary>
        public UvStandardSearchCondition()
        {
            UvAdjustMode = new List<UvAdjustModeEnum>();
            UvSpecularComponent = new List<UvSpecularComponentEnum>();
            MeasArea = new List<UvMeasAreaEnum>();
            UvAdjustCondition = new List<UVAdjustCondtionEnum>();
        }

        /// <summary>
        /// The setter accepts any list, including null, and replaces the one created by the
        /// constructor.
        /// </summary>
        public List<UvAdjustModeEnum> UvAdjustMode
        {
            get
            {
                return _UvAdjustMode;
            }
            set
            {
                _UvAdjustMode = value;
            }
        }

        public List<UvSpecularComponentEnum> UvSpecularComponent
        {
			get
			{
				return _UvSpecularComponent;
			}
			set
			{
				_UvSpecularComponent = value;
			}
		}

		public List<UvMeasAreaEnum> MeasArea
		{
			get
			{
				return _MeasArea;
			}
			set
			{
				_MeasArea = value;
			}
		}

		public List<UVAdjustCondtionEnum> UvAdjustCondition
		{
			get
			{
				return _UvAdjustCondition;
			}
			set
			{
				_UvAdjustCondition = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		/// <summary>
		/// Each date criterion is a separate nullable from/to pair, and each end can be left null
		/// on its own.
		/// </summary>
		public DateTime? RegisteredFromDate
		{
			get
			{
				return _RegisteredFromDate;
			}
			set
			{
				_RegisteredFromDate = value;
			}
		}

		public DateTime? RegisteredToDate
		{
			get
			{
				return _RegisteredToDate;
			}
			set
			{
				_RegisteredToDate = value;
			}
		}

		public DateTime? CalibrationFromDate
		{
			get
			{
				return _CalibrationFromDate;
			}
			set
			{
				_CalibrationFromDate = value;
			}
		}

		public DateTime? CalibrationToDate
		{
			get
			{
				return _CalibrationToDate;
			}
			set
			{
				_CalibrationToDate = value;
			}
		}

		public DateTime? ExpiredFromDate
		{
			get
			{
				return _ExpiredFromDate;
			}
			set
			{
				_ExpiredFromDate = value;
			}
		}

		public DateTime? ExpiredToDate
		{
			get
			{
				return _ExpiredToDate;
			}
			set
			{
				_ExpiredToDate = value;
			}
		}
	}
}
