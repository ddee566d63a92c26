/*
 * Holds a CM-2300d measurement condition as two enum values, the measurement area and the specular
 * component setting, and answers the host's condition queries from them. Most mode queries return
 * a fixed false, and the grouping queries depend only on whether both SCI and SCE were measured.
 * ToDTO and FromDTO convert to and from the version-1 DTO, and DeepClone builds a new instance
 * from the same two values.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
	public class CM2300dMeasurementCondition : IMeasurementCondition, IDeepCloneable<IMeasurementCondition>
	{
		private CM2600dConst.CM2600dMeasurementAreaEnum _measurementArea;

		private CM2600dConst.CM2600dSpecularComponentEnum _specularComponent;

		public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea
		{
			get
			{
				return this._measurementArea;
			}
			set
			{
				this._measurementArea = value;
			}
		}

		public CM2600dConst.CM2600dSpecularComponentEnum SpecularComponent
		{
			get
			{
				return this._specularComponent;
			}
			set
			{
				this._specularComponent = value;
			}
		}

		/// <summary>
		/// The name is looked up through TheGlobalization on every get and is not stored, so it
		/// follows the current translation.
		/// </summary>
		public string SensorName
		{
			get
			{
				return TheGlobalization.Default.T(SDC.CM2300dSensor);
			}
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CM2300dMeasurementCondition()
		{
		}

		public CM2300dMeasurementCondition(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea, CM2600dConst.CM2600dSpecularComponentEnum specularComponent)
		{
			this.MeasurementArea = measurementArea;
			this.SpecularComponent = specularComponent;
		}

		/// <summary>
		/// Only the two enum values make up the state, so copying them gives an independent
		/// instance; the explicit interface version below forwards here.
		/// </summary>
		public CM2300dMeasurementCondition DeepClone()
		{
			return new CM2300dMeasurementCondition(MeasurementArea, SpecularComponent);
		}

		/// <summary>
		/// DTOに変換
		/// </summary>
		public IMeasurementConditionDTO ToDTO()
		{
			// ToDTO always writes version 1, so anything it produces goes back through the
			// FromDTO_V1 branch.
			return new CM2300dMeasurementConditionDTO_V1(this.MeasurementArea, this.SpecularComponent);
		}

		/// <summary>
		/// DTOから復元
		/// </summary>
		public static CM2300dMeasurementCondition FromDTO(IMeasurementConditionDTO dto)
		{
			if (dto == null)
			{
				throw new ArgumentNullException( "dto");
			}

			// Only version 1 is understood; any other version throws NotImplementedException
			// rather than returning a default condition.
			if (dto.Version == 1)
			{
				return FromDTO_V1(dto);
			}

			throw new NotImplementedException();
		}

		private static CM2300dMeasurementCondition FromDTO_V1(IMeasurementConditionDTO dto)
		{
			// A DTO that reports version 1 but is a different class fails here with
			// InvalidCastException.
			CM2300dMeasurementConditionDTO_V1 d = dto as CM2300dMeasurementConditionDTO_V1;
			if (d == null)
				throw new System.InvalidCastException( "dto is not of type CM2300dMeasurementConditionDTO_V1");

			return new CM2300dMeasurementCondition(d.MeasurementArea, d.SpecularComponent);
		}

		public bool IsSame(IMeasurementCondition measurementCondition)
		{
			// A null argument or a condition of another sensor class gives false, because `is` is
			// false for both.
			if (measurementCondition is CM2300dMeasurementCondition == false)
			{
				return false;
			}

			CM2300dMeasurementCondition target = measurementCondition as CM2300dMeasurementCondition;
			// Sameness compares only area and specular component, so two separately built
			// instances with equal values count as the same.
			if ((MeasurementArea == target.MeasurementArea) && (SpecularComponent == target.SpecularComponent))
			{
				return true;
			}
			return false;
		}

		public string GetPropertyString(Type t)
		{
			// Only the MeasurementArea type yields text (the enum name); every other type gives an
			// empty string.
			if (t == typeof(MeasurementArea))
			{
				return this.MeasurementArea.ToString();
			}
			return string.Empty;
		}

		public IEnumerable<GroupTrait> GetGroupTraits()
		{
			var list = new List<GroupTrait>();
			// SCI_SCE produces two traits, Sci and Sce, so the data can be grouped under both
			// components; a single component gives one NoTrait entry.
			if (this.SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)
			{
				list.Add(GroupTrait.Sci);
				list.Add(GroupTrait.Sce);
			}
			else
			{
				list.Add(GroupTrait.NoTrait);
			}
			return list;
		}

		public IEnumerable<GroupTraitType> GetGroupTraitTypes()
		{
			// This list is fixed and does not depend on the current settings.
			return new List<GroupTraitType>()
			{
				GroupTraitType.None,
				GroupTraitType.SpecularComponents,
				GroupTraitType.Opacity
			};
		}

		public bool IsMeasurementModeOpacity()
		{
			return false;
		}

		public bool IsMeasurementModeHaze()
		{
			return false;
		}

		public bool IsMeasurementTypeTransmittance()
		{
			return false;
		}

		public bool IsSpecularComponentSCE()
		{
			// True only for SCE alone; SCI_SCE gives false here.
			return this.SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCE;
		}

		public GroupTraitType GetActiveGroupTraitType()
		{
			// Kept consistent with GetGroupTraits: SpecularComponents is active only when both
			// components were measured.
			if (this.SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)
			{
				return GroupTraitType.SpecularComponents;
			}
			return GroupTraitType.None;
		}

		public bool HasMeasurementModeGloss()
		{
			return false;
		}

		public bool HasUvAdjustmentCondition()
		{
			return false;
		}

		IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone()
		{
			return this.DeepClone();
		}
	}
}
