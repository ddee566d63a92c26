/*
 * Builds the settings object for a list item by testing its runtime type in a fixed order and
 * passing the extras each settings type needs, such as a default decimal digit count, default
 * color parameters, observer and illuminant choices, or a signal-color parameter collection. For
 * color and Ks items, HasObserverConditions decides whether observer and illuminant lists are
 * built at all. CreateAvailableObservers and CreateAvailableIlluminants are lazy iterators keyed
 * on the item's Id read as a ListItemCode. They yield one fixed value for listed codes, or every
 * enum value except the unknown marker. When a color or Ks item's current observer or illuminant
 * is not in its list, it is overwritten in place with the first allowed value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.QC;
namespace DradeVio.Welrevel.Libs.Core.Factory
{
	/// <summary>
	/// Has only static members, so callers go through Create and never need an instance.
	/// </summary>
	public abstract class ListItemSettingFactory
	{
		/// <summary>
		/// A null item fails every is-test below and reaches the final else, where
		/// listItem.GetType() throws NullReferenceException rather than NotImplementedException.
		/// </summary>
		public static IListItemSetting Create(IListItem listItem)
		{
			return CreateListItemSetting(listItem);
		}

		private static IListItemSetting CreateListItemSetting(IListItem listItem)
		{
			IListItemSetting listItemSetting = null;
			// The is-tests run top to bottom and the first match wins, so a type that passes
			// several tests gets the earliest branch's settings.
			if (listItem is PropertyListItem)
			{
				listItemSetting = new PropertyListItemSetting(listItem);
			}
			else if (listItem is JudgeListItem)
			{
				listItemSetting = new JudgeListItemSetting(listItem);
			}
			else if (listItem is PhysicalListItem)
			{
				// Numeric item kinds get a default decimal digit count from DecimalDigitFactory;
				// the other kinds are built without one.
				int defaultDecimalDigit = DecimalDigitFactory.CreateDefaultDecimalDigit(listItem);
				listItemSetting = new PhysicalListItemSetting(listItem, defaultDecimalDigit);
			}
			else if (listItem is GroupTraitListItem)
			{
				listItemSetting = new GroupTraitListItemSetting(listItem);
			}
			else if (listItem is SpectralListItem)
			{
				 var defaultDecimalDigit = DecimalDigitFactory.CreateDefaultDecimalDigit(listItem);
				listItemSetting = new SpectralListItemSetting(listItem, defaultDecimalDigit);
			}
			else if (listItem is ColorListItem || listItem is MultiConditionColorListItem)
			{
				int defaultDecimalDigit = DecimalDigitFactory.CreateDefaultDecimalDigit(listItem);
				IEnumerable<ObserverEnum> availableObservers;
				IEnumerable<IlluminantEnum> availableIlluminants;
				var DefaultAvailableParameters = CalcColorParameterCollection.CreateDefaultAvailableParameters(listItem);
				// Items without observation conditions get empty lists instead of the per-code
				// choices.
				if (HasObserverConditions(listItem))
				{
					// These are deferred iterators, so the switch inside them runs again on every
					// enumeration: once for Any, again for First, and again whenever the settings
					// object reads them.
					availableObservers = CreateAvailableObservers(listItem);
					availableIlluminants = CreateAvailableIlluminants(listItem);

					var colorListItem = listItem as ColorListItem;
					if (colorListItem != null)
					{
						// Example: Id WI_Ganz allows only Deg10, so a stored Deg2 observer is
						// replaced with Deg10. An observer already in the list is left as it is.
						if (!availableObservers.Any(o => o == colorListItem.ObservationConditionItem.Observer))
						{
							// This writes to the caller's item, so creating a setting can change
							// the item it was built from.
							colorListItem.ObservationConditionItem.Observer = availableObservers.First();
						}
						// The illuminant is checked separately from the observer. Example:
						// StandardDepth allows only D65, so any other stored illuminant becomes
						// D65.
						if (!availableIlluminants.Any(i => i == colorListItem.ObservationConditionItem.Illuminant))
						{
							colorListItem.ObservationConditionItem.Illuminant = availableIlluminants.First();
						}
					}
				}
				else
				{
					availableObservers = new List<ObserverEnum>();
					availableIlluminants = new List<IlluminantEnum>();
				}
				// Passes the possibly empty lists, the digit count and the default parameters to
				// ColorListItemSetting.
				listItemSetting = new ColorListItemSetting(listItem, availableObservers, availableIlluminants, defaultDecimalDigit, DefaultAvailableParameters);
			}
			else if (listItem is KsListItem)
			{
				int defaultDecimalDigit = DecimalDigitFactory.CreateDefaultDecimalDigit(listItem);
				IEnumerable<ObserverEnum> availableObservers;
				IEnumerable<IlluminantEnum> availableIlluminants;
				var DefaultAvailableParameters = CalcColorParameterCollection.CreateDefaultAvailableParameters(listItem);
				// Same logic as the color branch, but for Ks items and KsListItemSetting.
				if (HasObserverConditions(listItem))
				{
					availableObservers = CreateAvailableObservers(listItem);
					availableIlluminants = CreateAvailableIlluminants(listItem);

					// The branch has already tested KsListItem, so this cast always yields an item
					// and the null check cannot fail here.
					var ksListItem = listItem as KsListItem;
					if (ksListItem != null)
					{
						if (!availableObservers.Any(o => o == ksListItem.ObservationConditionItem.Observer))
						{
							ksListItem.ObservationConditionItem.Observer = availableObservers.First();
						}
						if (!availableIlluminants.Any(i => i == ksListItem.ObservationConditionItem.Illuminant))
						{
							ksListItem.ObservationConditionItem.Illuminant = availableIlluminants.First();
						}
					}
				}
				else
				{
					availableObservers = new List<ObserverEnum>();
					availableIlluminants = new List<IlluminantEnum>();
				}
				listItemSetting = new KsListItemSetting(listItem, availableObservers, availableIlluminants, defaultDecimalDigit, DefaultAvailableParameters);
			}
			else if (listItem is UserEquationListItem)
			{
				int defaultDecimalDigit = DecimalDigitFactory.CreateDefaultDecimalDigit(listItem);
				listItemSetting = new UserEquationListItemSetting(listItem, defaultDecimalDigit);
			}
			else if (listItem is AutoAdjustListItem)
			{
				// AutoAdjust items are named in the guards of both Create methods, so they get
				// per-code lists without any observation-condition test.
				listItemSetting = new AutoAdjustListItemSetting(listItem, CreateAvailableObservers(listItem), CreateAvailableIlluminants(listItem));
			}
			else if (listItem is TargetNameListItem)
			{
				listItemSetting = new TargetNameListItemSetting(listItem);
			}
			else if (listItem is ColorObservationConditionListItem)
			{
				listItemSetting = new ColorObservationConditionListItemSetting(listItem);
			}
			else if (listItem is UserDefInfoListItem)
			{
				// The second argument is passed as null for this kind.
				listItemSetting = new UserDefInfoListItemSetting(listItem, null);
			}
			else if (listItem is SignalColorListItem)
			{
				// Signal color items also bypass HasObserverConditions and always get per-code
				// lists.
				var availableObservers = CreateAvailableObservers(listItem);
				var availableIlluminants = CreateAvailableIlluminants(listItem);
				// The item's Id, read as a ListItemCode, picks the signal color parameters.
				var signalColorParameterCollection = new SignalColorParameterCollection((ListItemCode)listItem.Id);
				listItemSetting = new SignalColorListItemSetting(listItem, availableObservers, availableIlluminants, signalColorParameterCollection);
			}
			else if (listItem is DataTagListItem)
			{
				listItemSetting = new DataTagListItemSetting(listItem);
			}
			else
			{
				// Any other item type stops creation here; the message holds the full type name
				// and the Id so the missing branch can be found.
				throw new NotImplementedException(string.Format("The type of {0} (ID: {1}) is not implemented.", listItem.GetType().FullName, listItem.Id));
			}

			return listItemSetting;
		}

		/// <summary>
		/// Returns true for Color and Ks items unless their ObservationConditionItem is a
		/// NoObservationConditionItem, always true for MultiConditionColorListItem, and false for
		/// every other type. A null ObservationConditionItem also counts as having conditions,
		/// because an is-test on null is false.
		/// </summary>
		private static bool HasObserverConditions(IListItem listItem)
		{
			if (listItem is ColorListItem)
			{
				// The is-test binds tighter than ==, so this reads as (item is
				// NoObservationConditionItem) == false.
				return ((ColorListItem)listItem).ObservationConditionItem is NoObservationConditionItem == false;
			}

			if (listItem is KsListItem)
			{
				return ((KsListItem)listItem).ObservationConditionItem is NoObservationConditionItem == false;
			}

			if (listItem is MultiConditionColorListItem)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Yields nothing unless the item has observer conditions or is a signal color or
		/// AutoAdjust item. Nothing runs until the result is enumerated, and it runs again on each
		/// enumeration.
		/// </summary>
		private static IEnumerable<ObserverEnum> CreateAvailableObservers(IListItem listItem)
		{
			if (HasObserverConditions(listItem) || listItem is SignalColorListItem || listItem is AutoAdjustListItem)
			{
				// A code missing from both groups falls to the default branch and allows every
				// observer.
				switch ((ListItemCode)listItem.Id)
				{
					case ListItemCode.KS_Strength_E_10_D65:
					case ListItemCode.KS_Strength_Diff_L_10_D65:
					case ListItemCode.KS_Strength_Diff_C_10_D65:
					case ListItemCode.KS_Strength_Diff_H_10_D65:
					case ListItemCode.KS_Strength_Diff_a_10_D65:
					case ListItemCode.KS_Strength_Diff_b_10_D65:
					case ListItemCode.NC_10_D65:
					case ListItemCode.NC_Grade_10_D65:
					case ListItemCode.Ns_10_D65:
					case ListItemCode.Ns_Grade_10_D65:
					case ListItemCode.WI_Ganz:
					case ListItemCode.Tint_Ganz:
					case ListItemCode.StandardDepth:
					case ListItemCode.Diff_WI_Ganz:
					case ListItemCode.Diff_Tint_Ganz:
					case ListItemCode.Diff_StandardDepth:
					case ListItemCode.Diff_StainTest_10_D65:
					case ListItemCode.Diff_StainTest_Rating_10_D65:
						// Each code in this group allows only Deg10, so First() on the result is
						// Deg10.
						yield return ObserverEnum.Deg10;
						break;

					case ListItemCode.WI_ASTM_E313_73:
					case ListItemCode.WI_Hunter:
					case ListItemCode.WI_TAUBE:
					case ListItemCode.WI_STENSBY:
					case ListItemCode.YI_ASTM_E313_73:
					case ListItemCode.YI_DIN_6167_C:
					case ListItemCode.B_ASTM_E313_73:
					case ListItemCode.KS_Strength_E_2_C:
					case ListItemCode.KS_Strength_Diff_L_2_C:
					case ListItemCode.KS_Strength_Diff_C_2_C:
					case ListItemCode.KS_Strength_Diff_H_2_C:
					case ListItemCode.KS_Strength_Diff_a_2_C:
					case ListItemCode.KS_Strength_Diff_b_2_C:
					case ListItemCode.NC_2_C:
					case ListItemCode.NC_Grade_2_C:
					case ListItemCode.Ns_2_C:
					case ListItemCode.Ns_Grade_2_C:
					case ListItemCode.Munsell_D65_Hue:
					case ListItemCode.Munsell_D65_Value:
					case ListItemCode.Munsell_D65_Chroma:
					case ListItemCode.Munsell_C_Hue:
					case ListItemCode.Munsell_C_Value:
					case ListItemCode.Munsell_C_Chroma:
					case ListItemCode.Diff_WI_ASTM_E313_73:
					case ListItemCode.Diff_WI_Hunter:
					case ListItemCode.Diff_WI_TAUBE:
					case ListItemCode.Diff_WI_STENSBY:
					case ListItemCode.Rx_C:
					case ListItemCode.Ry_C:
					case ListItemCode.Rz_C:
					case ListItemCode.Diff_YI_ASTM_E313_73:
					case ListItemCode.Diff_B_ASTM_E313_73:
					case ListItemCode.Diff_Rx_C:
					case ListItemCode.Diff_Ry_C:
					case ListItemCode.Diff_Rz_C:
					case ListItemCode.Diff_StainTest_2_C:
					case ListItemCode.Diff_StainTest_Rating_2_C:
					case ListItemCode.Diff_GreyScale_2_D65:
					case ListItemCode.Diff_GreyScale_Rating_2_D65:
					case ListItemCode.Opacity_ISO_2471:
					case ListItemCode.Opacity_TAPPI_T452_89:
					case ListItemCode.Diff_Opacity_ISO_2471:
					case ListItemCode.Diff_Opacity_TAPPI_T452_89:
					case ListItemCode.Haze_ASTM_D1003_97_A:
					case ListItemCode.Haze_ASTM_D1003_97_C:
					case ListItemCode.Diff_Haze_ASTM_D1003_97_A:
					case ListItemCode.Diff_Haze_ASTM_D1003_97_C:
					case ListItemCode.Gloss_8deg:
					case ListItemCode.Diff_Gloss_8deg:
					case ListItemCode.Gardner:
					case ListItemCode.Hazen_APHA:
					case ListItemCode.Iodine_Color_Number:
					case ListItemCode.Ph_EU_AUTO:
					case ListItemCode.Ph_EU_B:
					case ListItemCode.Ph_EU_BY:
					case ListItemCode.Ph_EU_Y:
					case ListItemCode.Ph_EU_GY:
					case ListItemCode.Ph_EU_R:
					case ListItemCode.US_Pharmacopeia:
						// Each code in this group allows only Deg2. Membership is separate from
						// the illuminant switch: Munsell_D65_Hue allows only Deg2 here but D65
						// there.
						yield return ObserverEnum.Deg2;
						break;

					default:
						// Enum.GetValues returns values sorted by their numeric value, so First()
						// in the factory picks the lowest-valued observer other than Unknown.
						foreach (var o in (ObserverEnum[])Enum.GetValues(typeof(ObserverEnum)))
						{
							if (o != ObserverEnum.Unknown)
							{
								yield return o;
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Same guard and lazy behaviour as CreateAvailableObservers, but the code groups are its
		/// own. For example, Diff_GreyScale falls to the default in the observer switch and allows
		/// every observer, while here it allows only C.
		/// </summary>
		private static IEnumerable<IlluminantEnum> CreateAvailableIlluminants(IListItem listItem)
		{
			if (HasObserverConditions(listItem) || listItem is SignalColorListItem || listItem is AutoAdjustListItem)
			{
				// Codes listed in no group below fall to the default and allow every illuminant
				// except NONE.
				switch ((ListItemCode)listItem.Id)
				{
					case ListItemCode.Munsell_D65_Hue:
					case ListItemCode.Munsell_D65_Value:
					case ListItemCode.Munsell_D65_Chroma:
					case ListItemCode.WI_CIE1982:
					case ListItemCode.WI_BERGER:
					case ListItemCode.WI_ASTM_E313_98_D65:
					case ListItemCode.WI_Ganz:
					case ListItemCode.Tint_CIE:
					case ListItemCode.Tint_ASTM_E313_98_D65:
					case ListItemCode.Tint_Ganz:
					case ListItemCode.YI_ASTM_E313_98_D65:
					case ListItemCode.YI_DIN_6167_D65:
					case ListItemCode.Rx_D65:
					case ListItemCode.Ry_D65:
					case ListItemCode.Rz_D65:
					case ListItemCode.Diff_WI_CIE1982:
					case ListItemCode.Diff_WI_BERGER:
					case ListItemCode.Diff_WI_ASTM_E313_98_D65:
					case ListItemCode.Diff_WI_Ganz:
					case ListItemCode.Diff_Tint_CIE:
					case ListItemCode.Diff_Tint_ASTM_E313_98_D65:
					case ListItemCode.Diff_Tint_Ganz:
					case ListItemCode.Diff_YI_ASTM_E313_98_D65:
					case ListItemCode.Diff_YI_DIN_6167_D65:
					case ListItemCode.Diff_Rx_D65:
					case ListItemCode.Diff_Ry_D65:
					case ListItemCode.Diff_Rz_D65:
					case ListItemCode.StandardDepth:
					case ListItemCode.Diff_StandardDepth:
					case ListItemCode.Diff_StainTest_10_D65:
					case ListItemCode.Diff_StainTest_Rating_10_D65:
					case ListItemCode.Diff_GreyScale_2_D65:
					case ListItemCode.Diff_GreyScale_Rating_2_D65:
					case ListItemCode.KS_Strength_E_10_D65:
					case ListItemCode.KS_Strength_Diff_L_10_D65:
					case ListItemCode.KS_Strength_Diff_C_10_D65:
					case ListItemCode.KS_Strength_Diff_H_10_D65:
					case ListItemCode.KS_Strength_Diff_a_10_D65:
					case ListItemCode.KS_Strength_Diff_b_10_D65:
					case ListItemCode.NC_10_D65:
					case ListItemCode.NC_Grade_10_D65:
					case ListItemCode.Ns_10_D65:
					case ListItemCode.Ns_Grade_10_D65:
						// Each code in this group allows only D65, including Diff_GreyScale_2_D65,
						// which the observer switch limits to Deg2.
						yield return IlluminantEnum.D65;
						break;

					case ListItemCode.WI_ASTM_E313_98_D50:
					case ListItemCode.Tint_ASTM_E313_98_D50:
					case ListItemCode.Diff_WI_ASTM_E313_98_D50:
					case ListItemCode.Diff_Tint_ASTM_E313_98_D50:
						// Only the four D50-named codes allow D50, and each allows nothing else.
						yield return IlluminantEnum.D50;
						break;

					case ListItemCode.Munsell_C_Hue:
					case ListItemCode.Munsell_C_Value:
					case ListItemCode.Munsell_C_Chroma:
					case ListItemCode.WI_ASTM_E313_73:
					case ListItemCode.WI_Hunter:
					case ListItemCode.WI_TAUBE:
					case ListItemCode.WI_STENSBY:
					case ListItemCode.WI_ASTM_E313_98_C:
					case ListItemCode.Tint_ASTM_E313_98_C:
					case ListItemCode.YI_ASTM_D1925:
					case ListItemCode.YI_ASTM_E313_73:
					case ListItemCode.YI_ASTM_E313_98_C:
					case ListItemCode.YI_DIN_6167_C:
					case ListItemCode.B_ASTM_E313_73:
					case ListItemCode.Rx_C:
					case ListItemCode.Ry_C:
					case ListItemCode.Rz_C:
					case ListItemCode.Diff_WI_ASTM_E313_73:
					case ListItemCode.Diff_WI_Hunter:
					case ListItemCode.Diff_WI_TAUBE:
					case ListItemCode.Diff_WI_STENSBY:
					case ListItemCode.Diff_WI_ASTM_E313_98_C:
					case ListItemCode.Diff_Tint_ASTM_E313_98_C:
					case ListItemCode.Diff_YI_ASTM_D1925:
					case ListItemCode.Diff_YI_ASTM_E313_73:
					case ListItemCode.Diff_YI_ASTM_E313_98_C:
					case ListItemCode.Diff_YI_DIN_6167_C:
					case ListItemCode.Diff_B_ASTM_E313_73:
					case ListItemCode.Diff_Rx_C:
					case ListItemCode.Diff_Ry_C:
					case ListItemCode.Diff_Rz_C:
					case ListItemCode.Diff_StainTest_2_C:
					case ListItemCode.Diff_StainTest_Rating_2_C:
					case ListItemCode.Diff_GreyScale:
					case ListItemCode.Diff_GreyScale_Rating:
					case ListItemCode.KS_Strength_E_2_C:
					case ListItemCode.KS_Strength_Diff_L_2_C:
					case ListItemCode.KS_Strength_Diff_C_2_C:
					case ListItemCode.KS_Strength_Diff_H_2_C:
					case ListItemCode.KS_Strength_Diff_a_2_C:
					case ListItemCode.KS_Strength_Diff_b_2_C:
					case ListItemCode.NC_2_C:
					case ListItemCode.NC_Grade_2_C:
					case ListItemCode.Ns_2_C:
					case ListItemCode.Ns_Grade_2_C:
					case ListItemCode.Opacity_ISO_2471:
					case ListItemCode.Diff_Opacity_ISO_2471:
					case ListItemCode.Haze_ASTM_D1003_97_C:
					case ListItemCode.Diff_Haze_ASTM_D1003_97_C:
					case ListItemCode.Gloss_8deg:
					case ListItemCode.Diff_Gloss_8deg:
					case ListItemCode.Gardner:
					case ListItemCode.Hazen_APHA:
					case ListItemCode.Iodine_Color_Number:
					case ListItemCode.Ph_EU_AUTO:
					case ListItemCode.Ph_EU_B:
					case ListItemCode.Ph_EU_BY:
					case ListItemCode.Ph_EU_Y:
					case ListItemCode.Ph_EU_GY:
					case ListItemCode.Ph_EU_R:
					case ListItemCode.US_Pharmacopeia:
						// Each code in this group allows only C, and First() on the result is C.
						yield return IlluminantEnum.C;
						break;

					case ListItemCode.Rx_A:
					case ListItemCode.Ry_A:
					case ListItemCode.Rz_A:
					case ListItemCode.Diff_Rx_A:
					case ListItemCode.Diff_Ry_A:
					case ListItemCode.Diff_Rz_A:
					case ListItemCode.Opacity_TAPPI_T452_89:
					case ListItemCode.Diff_Opacity_TAPPI_T452_89:
					case ListItemCode.Haze_ASTM_D1003_97_A:
					case ListItemCode.Diff_Haze_ASTM_D1003_97_A:
						// Each code in this group allows only A.
						yield return IlluminantEnum.A;
						break;

					default:
						// Yields the remaining illuminants in ascending numeric order with NONE
						// filtered out, so First() gives the lowest-valued real illuminant.
						foreach (var i in ((IlluminantEnum[])Enum.GetValues(typeof(IlluminantEnum))).Where(x => x != IlluminantEnum.NONE))
						{
							yield return i;
						}
						break;
				}
			}
		}
	}
}
