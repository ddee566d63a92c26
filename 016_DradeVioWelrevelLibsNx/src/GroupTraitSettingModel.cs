/*
 * Builds the list of group traits offered on the Graph and Data screens from the sensor plugins of
 * the chosen instruments and the properties found in collected data, and supplies static helpers
 * that sort properties into families. The constructor filters plugins by instrument name and
 * gathers the available properties and the no-trait flag once. GetDefaultGroups then turns that
 * stored state into a fresh trait-to-checked map on each call. Several families collapse into a
 * single trait: the cut and adjust UV variants, the 6-angle DP geometries (listed under their Left
 * twins), and black or white backings. TryGetGroupTrait maps a trait back onto such a collapsed
 * list using the same families, and UpdateGroupList merges a new setting map into an old one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using static DradeVio.Welrevel.Libs.Core.QC.DataCollection;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx
{
	/// <summary>
	/// group trait 設定画面用 ViewModel.
	/// </summary>
	public class GroupTraitSettingModel
	{
		/// <summary>
		/// Model の動作モード.
		/// </summary>
		public enum ModeEnum
		{
			/// <summary>
			/// Graph 画面用の動作.
			/// </summary>
			Graph,

			/// <summary>
			/// Data 画面用の動作.
			/// </summary>
			Data
		}

		#region private フィールド
		/// <summary>
		/// Pairs each of the six 6-angle DP geometries with its Left counterpart;
		/// ConvertMultiAngle6DpToLeft reads it so a DP trait is listed and matched under its Left
		/// key.
		/// </summary>
		private static readonly Dictionary<IProperty, IProperty> _multiAngle6DpLeftDictionary = new Dictionary<IProperty, IProperty>
		{
			// 6 angles出力仕様の変更に伴う以下の修正
			// 表示名を修正するのではなく、プロパティの値をDPからLeftに変更する形に修正
			// なお、SecularComponentも修正対象としたが、現状は無修正にて動作する為、設定しなかった
			{ Geometry.Geo_45_m15as_DP, Geometry.Geo_45_m15as_Left },
			{ Geometry.Geo_45_15as_DP, Geometry.Geo_45_15as_Left },
			{ Geometry.Geo_45_25as_DP, Geometry.Geo_45_25as_Left },
			{ Geometry.Geo_45_45as_DP, Geometry.Geo_45_45as_Left },
			{ Geometry.Geo_45_75as_DP, Geometry.Geo_45_75as_Left },
			{ Geometry.Geo_45_110as_DP, Geometry.Geo_45_110as_Left },
		};
		/// <summary>
		/// Inverse of the DP-to-Left table, read by ConvertMultiAngle6LeftToDP.
		/// </summary>
		private static readonly Dictionary<IProperty, IProperty> _multiAngle6LeftDPDictionary = new Dictionary<IProperty, IProperty>
		{
			{ Geometry.Geo_45_m15as_Left, Geometry.Geo_45_m15as_DP },
			{ Geometry.Geo_45_15as_Left, Geometry.Geo_45_15as_DP },
			{ Geometry.Geo_45_25as_Left, Geometry.Geo_45_25as_DP },
			{ Geometry.Geo_45_45as_Left, Geometry.Geo_45_45as_DP },
			{ Geometry.Geo_45_75as_Left, Geometry.Geo_45_75as_DP },
			{ Geometry.Geo_45_110as_Left, Geometry.Geo_45_110as_DP },
		};

		/// <summary>
		/// Display-string ids per 6-angle geometry; a DP entry and its Left twin carry the same id,
		/// so both variants get the same label.
		/// </summary>
		private static readonly Dictionary<IProperty, IDString> _groupDispString = new Dictionary<IProperty, IDString>
		{
			// 6 angles出力仕様の変更に伴う以下の修正
			// - Data画面の複数スペキュラコンポーネントを使ったグループトレイトの選択肢表示を、
			//  DPによる6ゾーン表示とLeftによる6ゾーン表示とすることから、Leftの場合の名称を用意（旧版ではDPのみで動作）
			{ Geometry.Geo_45_m15as_DP,  IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12098)},
			{ Geometry.Geo_45_15as_DP,   IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12190)},
			{ Geometry.Geo_45_25as_DP,   IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12280)},
			{ Geometry.Geo_45_45as_DP,   IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12370)},
			{ Geometry.Geo_45_75as_DP,   IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12460)},
			{ Geometry.Geo_45_110as_DP,  IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12550)},

			{ Geometry.Geo_45_m15as_Left,  IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12098)},
			{ Geometry.Geo_45_15as_Left,   IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12190)},
			{ Geometry.Geo_45_25as_Left,   IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12280)},
			{ Geometry.Geo_45_45as_Left,   IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12370)},
			{ Geometry.Geo_45_75as_Left,   IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12460)},
			{ Geometry.Geo_45_110as_Left,  IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12550)},
		};

		/// <summary>
		/// Opacity and haze backings of the same colour share one id, matching how
		/// CreateGroupSelectedStateList folds both backing kinds into one trait per colour.
		/// </summary>
		private static readonly Dictionary<IProperty, IDString> _groupDispStringForOpacityHaze = new Dictionary<IProperty, IDString>
		{
			{OpacityBacking.BlackBack,  IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12642) },
			{OpacityBacking.WhiteBack,  IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12760) },
			{HazeBacking.BlackBack,  IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12642) },
			{HazeBacking.WhiteBack, IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12760) },
		};
		/// <summary>
		/// Plugins whose instrument name was passed to the constructor; materialized once so later
		/// reads do not re-run the filter.
		/// </summary>
		private List<ISensorPlugin> _sensorPluginsList;
		/// <summary>
		/// Union of plugin-reported and data-found properties, computed in the constructor and read
		/// by GetDefaultGroups.
		/// </summary>
		private IEnumerable<IProperty> _avaiableProperties;
		/// <summary>
		/// Set when some plugin reports none of the five property kinds, or else taken from the
		/// collected data's own flag; when true a NoTrait entry is added.
		/// </summary>
		private bool _hasNoGroupTrait;
		#endregion

		/// <summary>
		/// Type test, so any SpecularComponent instance counts, not a fixed list; null gives false.
		/// </summary>
		public static bool IsSpecularComponent(IProperty property)
		{
			return property is SpecularComponent;
		}

		/// <summary>
		/// True for Full, any cut variant or any adjust variant; e.g. Cut420Low is true through
		/// IsUvConditionCut.
		/// </summary>
		public static bool IsUvCondition(IProperty property)
		{
			return IsUvConditionFull(property) || IsUvConditionCut(property) || IsUvConditionAdjust(property);
		}

		/// <summary>
		/// Reference comparison against the single Full value.
		/// </summary>
		public static bool IsUvConditionFull(IProperty property)
		{
			return property == UvCondition.Full;
		}

		/// <summary>
		/// The cut family has seven values, including the Normal and Low forms of 400 and 420;
		/// CreateGroupSelectedStateList collapses all of them into one Cut trait.
		/// </summary>
		public static bool IsUvConditionCut(IProperty property)
		{
			if (property == UvCondition.Cut ||
			    property == UvCondition.Cut400 ||
			    property == UvCondition.Cut420 ||
			    property == UvCondition.Cut400Normal ||
			    property == UvCondition.Cut420Normal ||
			    property == UvCondition.Cut400Low ||
			    property == UvCondition.Cut420Low)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// The adjust family is Adjust plus the N and L forms of 400 and 420; they collapse into
		/// one Adjust trait.
		/// </summary>
		public static bool IsUvConditionAdjust(IProperty property)
		{
			if (property == UvCondition.Adjust ||
			    property == UvCondition.Cut400N ||
			    property == UvCondition.Cut400L ||
			    property == UvCondition.Cut420N ||
			    property == UvCondition.Cut420L)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// The same three geometries decide, in GetAvaiableProperties, whether data geometries are
		/// added before or after the plugin ones.
		/// </summary>
		public static bool IsMultiAngle3Angles(IProperty property)
		{
			if (property == Geometry.Geo_ma25 ||
			    property == Geometry.Geo_ma45 ||
			    property == Geometry.Geo_ma75)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Union of the DP, Right and Left sets, eighteen geometries in all.
		/// </summary>
		public static bool IsMultiAngle6Angles(IProperty property)
		{
			return IsMultiAngle6AnglesDP(property) || IsMultiAngle6AnglesRight(property) || IsMultiAngle6AnglesLeft(property);
		}

		/// <summary>
		/// Only this DP set is rewritten to Left keys when the trait list is built; Right
		/// geometries stay as they are.
		/// </summary>
		public static bool IsMultiAngle6AnglesDP(IProperty property)
		{
			if (property == Geometry.Geo_45_m15as_DP ||
			    property == Geometry.Geo_45_15as_DP ||
			    property == Geometry.Geo_45_25as_DP ||
			    property == Geometry.Geo_45_45as_DP ||
			    property == Geometry.Geo_45_75as_DP ||
			    property == Geometry.Geo_45_110as_DP)
			{
				return true;
			}

			return false;
		}

		public static bool IsMultiAngle6AnglesLeft(IProperty property)
		{
			if (property == Geometry.Geo_45_m15as_Left ||
			    property == Geometry.Geo_45_15as_Left ||
			    property == Geometry.Geo_45_25as_Left ||
			    property == Geometry.Geo_45_45as_Left ||
			    property == Geometry.Geo_45_75as_Left ||
			    property == Geometry.Geo_45_110as_Left)
			{
				return true;
			}

			return false;
		}

		public static bool IsMultiAngle6AnglesRight(IProperty property)
		{
			if (property == Geometry.Geo_45_m15as_Right ||
			    property == Geometry.Geo_45_15as_Right ||
			    property == Geometry.Geo_45_25as_Right ||
			    property == Geometry.Geo_45_45as_Right ||
			    property == Geometry.Geo_45_75as_Right ||
			    property == Geometry.Geo_45_110as_Right)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Colour test across both backing kinds: either the opacity or the haze black back counts.
		/// </summary>
		public static bool IsBlackBacking(IProperty property)
		{
			if (property == OpacityBacking.BlackBack || property == HazeBacking.BlackBack)
			{
				return true;
			}
			return false;
		}
		
		public static bool IsWhiteBacking(IProperty property)
		{
			if (property == OpacityBacking.WhiteBack || property == HazeBacking.WhiteBack)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Kind test across both colours, the counterpart of the colour tests above.
		/// </summary>
		public static bool IsOpacity(IProperty property)
		{
			if (property == OpacityBacking.WhiteBack || property == OpacityBacking.BlackBack)
			{
				return true;
			}
			return false;
		}
		public static bool IsHaze(IProperty property)
		{
			if (property == HazeBacking.WhiteBack || property == HazeBacking.BlackBack)
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Decides whether an available property forces a NoTrait entry in
		/// CreateGroupSelectedStateList: specular components, UV conditions, and opacity or haze
		/// backings do, geometries do not.
		/// </summary>
		public static bool HasNoGroupTrait(IProperty property)
		{
			return IsSpecularComponent(property) || IsUvCondition(property) || IsUvConditionAdjust(property) || IsOpacity(property) || IsHaze(property);
		}

		/// <summary>
		/// Covers UV conditions, haze backings and 6-angle DP geometries.
		/// </summary>
		public static bool IsGroupTraitGrouped(IProperty property)
		{
			return IsUvCondition(property) || IsHaze(property)
				|| IsMultiAngle6AnglesDP(property);
		}

		/// <summary>
		/// Starts from the trait's own display string and only overrides it when the first property
		/// is a 6-angle geometry; NoTrait, an empty property list (FirstOrDefault gives null) or
		/// any other property type keeps the original.
		/// </summary>
		public static string GetGroupDispString(GroupTrait group)
		{
			var name = group.DispString();

			if (group.IsNoTrait)
			{
				return name;
			}

			var geo = group.Properties.FirstOrDefault() as Geometry;
			if (geo != null)
			{
				// DP and Left of the same angle share one translation key, and each Right angle
				// has its own; any other geometry value falls through the switch and keeps the
				// original name.
				switch (geo.Value)
				{
					case GeometryEnum.Geo_45_m15as_DP:
					case GeometryEnum.Geo_45_m15as_Left:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11274));
						break;
					case GeometryEnum.Geo_45_15as_DP:
					case GeometryEnum.Geo_45_15as_Left:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11346));
						break;
					case GeometryEnum.Geo_45_25as_DP:
					case GeometryEnum.Geo_45_25as_Left:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11416));
						break;
					case GeometryEnum.Geo_45_45as_DP:
					case GeometryEnum.Geo_45_45as_Left:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11486));
						break;
					case GeometryEnum.Geo_45_75as_DP:
					case GeometryEnum.Geo_45_75as_Left:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11556));
						break;
					case GeometryEnum.Geo_45_110as_DP:
					case GeometryEnum.Geo_45_110as_Left:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11626));
						break;
					case GeometryEnum.Geo_45_m15as_Right:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11698));
						break;
					case GeometryEnum.Geo_45_15as_Right:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11766));
						break;
					case GeometryEnum.Geo_45_25as_Right:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11832));
						break;
					case GeometryEnum.Geo_45_45as_Right:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11898));
						break;
					case GeometryEnum.Geo_45_75as_Right:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(11964));
						break;
					case GeometryEnum.Geo_45_110as_Right:
						name = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12030));
						break;
				}
			}
			return name;
			
		}

		/// <summary>
		/// Finds the entry in groupList that stands for group, using the same family collapsing as
		/// CreateGroupSelectedStateList, so a trait saved under a variant still finds its merged
		/// entry. Traits outside those families, and NoTrait, fall back to an exact Equals search.
		/// Returns false with a null result when the list is empty or nothing matches.
		/// </summary>
		public static bool TryGetGroupTrait(IList<GroupTrait> groupList, GroupTrait group, out GroupTrait categorizedGroup)
		{
			categorizedGroup = null;

			// 新 group list が有効かどうか
			if (!groupList.Any())
			{
				return false;
			}

			// no trait の場合はそのまま
			if (!group.IsNoTrait)
			{
				// UvCondition - Cut 400/420 の場合は Cut を選択
				if (IsUvConditionCut(group.Property))
				{
					// Any cut variant matches the first non-NoTrait entry in the cut family, e.g.
					// a saved Cut400Low finds the listed Cut trait.
					categorizedGroup = groupList.Where(g => !g.IsNoTrait && IsUvConditionCut(g.Property)).FirstOrDefault();
					return ( !(categorizedGroup is null) );
				}

				// UvCondition - Adjust 400N/400L/420N/420L の場合は Adjust を選択
				if (IsUvConditionAdjust(group.Property))
				{
					// Same rule for the adjust family: a saved Cut420N finds the listed Adjust
					// trait.
					categorizedGroup = groupList.Where(g => !g.IsNoTrait && IsUvConditionAdjust(g.Property)).FirstOrDefault();
					return ( !(categorizedGroup is null) );
				}

				// Multi Angle 6 angles - DP の場合はnot DP を選択状態
				if (IsMultiAngle6AnglesDP(group.Property))
				{
					// The list holds 6-angle DP traits under their Left key, so the DP property is
					// converted before the equality search; a Left property falls through to the
					// exact match at the end instead.
					var leftAngleProperty = ConvertMultiAngle6DpToLeft(group.Property);
					categorizedGroup = groupList.Where(g => !g.IsNoTrait && g.Property.Equals(leftAngleProperty)).FirstOrDefault();
					return ( !(categorizedGroup is null) );
				}

				// BlackBack の場合は BlackBack を選択
				if (IsBlackBacking(group.Property))
				{
					// Matches by colour across both kinds, so a haze black back finds the
					// OpacityBacking black back entry the list builder created.
					categorizedGroup = groupList.Where(g => !g.IsNoTrait && IsBlackBacking(g.Property)).FirstOrDefault();
					return ( !(categorizedGroup is null) );
				}

				// WhiteBack の場合は WhiteBack を選択
				if (IsWhiteBacking(group.Property))
				{
					categorizedGroup = groupList.Where(g => !g.IsNoTrait && IsWhiteBacking(g.Property)).FirstOrDefault();
					return ( !(categorizedGroup is null) );
				}
			} // !IsNoTrait

			// categorizedGroup を検索する
			categorizedGroup = groupList.Where(g => g.Equals(group)).FirstOrDefault();

			//
			//	検索した結果を返却する
			//	設定内容が見つからなかった場合は null が返却される
			return ( !(categorizedGroup is null) );
		}

		/// <summary>
		/// Returns a new map that keeps every old key with its old checked state and adds keys
		/// found only in the new map with defaultChecked; new values for existing keys are ignored
		/// and old-only keys are kept. Example: old {A:false}, new {A:true, B:false},
		/// defaultChecked true gives {A:false, B:true}.
		/// </summary>
		public static IReadOnlyDictionary<GroupTrait, bool> UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> oldGroupSetting, IReadOnlyDictionary<GroupTrait, bool> newGroupSetting, bool defaultChecked = true)
		{
			var newDic = oldGroupSetting.ToDictionary(kv => kv.Key, kv => kv.Value);
			foreach (var kv in newGroupSetting)
			{
				if (!oldGroupSetting.ContainsKey(kv.Key))
				{
					newDic.Add(kv.Key, defaultChecked);
				}
			}
			return newDic;
		}

		#region since AP 2.23.
		/// <summary>
		/// MultiAngle6DpをMultiAngle6Leftに変換して返します。該当しない場合は、そのまま返します。
		/// </summary>
		/// <param name="property"></param>
		/// <returns></returns>
		public static IProperty ConvertMultiAngle6DpToLeft(IProperty property)
		{
			// A lookup miss yields the default pair with a null key; no table key is null, so this
			// check catches misses, which return the input unchanged, e.g. Geo_ma45 comes back as
			// is.
			var value = _multiAngle6DpLeftDictionary.Where(g => g.Key.Equals(property)).FirstOrDefault();
			if (value.Equals(default(KeyValuePair<IProperty, IProperty>)))
			{
				return property;
			}
			return value.Value;
		}
		/// <summary>
		/// MultiAngle6LeftをMultiAngle6Dpに変換して返します。該当しない場合は、そのまま返します。
		/// </summary>
		/// <param name="property"></param>
		/// <returns></returns>
		public static IProperty ConvertMultiAngle6LeftToDP(IProperty property)
		{
			// Same miss rule as ConvertMultiAngle6DpToLeft: an input not among the Left keys is
			// returned unchanged.
			var value = _multiAngle6LeftDPDictionary.Where(g => g.Key.Equals(property)).FirstOrDefault();
			if (value.Equals(default(KeyValuePair<IProperty, IProperty>)))
			{
				return property;
			}
			return value.Value;
		}
		#endregion

		/// <summary>
		/// Plugin filtering and property discovery run once here; GetDefaultGroups only reads the
		/// stored results.
		/// </summary>
		public GroupTraitSettingModel(SensorPluginCollection collection, IEnumerable<string> instrumentNames, GroupTraitsRelatedInDataCollection groupTraits)
		{
			_sensorPluginsList = GetSensorPluginCollection(collection, instrumentNames).ToList();

			// 与えられたセンサー 機器で使用可能なプロパティを取得
			var (properties, hasNoGroupTrait) = GetAvaiableProperties(_sensorPluginsList, groupTraits);
			_avaiableProperties = properties;
			_hasNoGroupTrait = hasNoGroupTrait;
		}
		/// <summary>
		/// 操作によって変化しないすべてのGroup設定一覧とそのデフォルト状態を返す（ReadOnly）
		/// </summary>
		/// <param name="mode">呼び出し元 Window がGraph か Data によって返却するグループトレイトを変更する</param>
		/// <returns>表示されているプロパティ/チェックボックス状態</returns>
		public IReadOnlyDictionary<GroupTrait, bool> GetDefaultGroups(ModeEnum mode)
		{
			// Builds a new dictionary on each call, so the default selection is recomputed from
			// the stored properties and is not affected by edits a caller made to an earlier
			// result.
			return new ReadOnlyDictionary<GroupTrait, bool>(CreateGroupSelectedStateList(_avaiableProperties, _hasNoGroupTrait, mode));
		}

		//
		// for GetGroups
		//
		private IEnumerable<ISensorPlugin> GetSensorPluginCollection(SensorPluginCollection collection, IEnumerable<string> instrumentNames)
		{
			// Keeps plugins whose InstrumentName appears in instrumentNames; the query is lazy,
			// and the constructor's ToList runs it once.
			return collection.Items.Where(x => instrumentNames.Contains(x.Value.InstrumentName)).Select(x => x.Value);
		}

		/// <summary>
		/// 使用可能なプロパティを取得する.
		/// </summary>
		/// <param name="sensorPluginsList">センサー機器プラグインリスト.</param>
		/// <param name="groupTraits">グループトレイト.</param>
		/// <returns>使用可能なプロパティと、何かしらの利用可能なプロパティがあるかを示すブーリアンのタプル.</returns>
		private (IEnumerable<IProperty>, bool) GetAvaiableProperties(List<ISensorPlugin> sensorPluginsList, GroupTraitsRelatedInDataCollection groupTraits)
		{
			// For each kind in turn (specular components, UV conditions, geometries, opacity
			// backing, haze backing), plugin-reported values are added and then values found in
			// the collected data, so properties present only in the data still get listed. The
			// HashSet drops repeats across plugins and kinds.
			var hashSet = new HashSet<IProperty>();
			bool hasNoGroupTrait = false;
			
			//
			//	スペキュラコンポーネント毎のセンサー機器設定を取得
			//  Note: ユーザーが DataCollection オブジェクト外でプロパティの値を変更した場合があります。
			//  Note: そのため、一覧表にない選択条件が表示するため、一覧表から新しく見つけたプロパティを登録すると仕様書に記載があります。
			//
			foreach (var sensorPlugin in sensorPluginsList)
			{
				foreach (var item in sensorPlugin.AvailableSpecularComponents)
				{
					hashSet.Add(item);
				}
			}
			// Specular components from data are added as they are, with no family filtering.
			AppendDataPropertyToAvaiableProperties(groupTraits.SpecularComponents, ref hashSet);
			
			//
			//	UvConditionの取得処理
			// 
			foreach (var sensorPlugin in sensorPluginsList)
			{
				foreach (var item in sensorPlugin.AvailableUvConditions)
				{
					hashSet.Add(item);
				}
			}
			// UV conditions from data go through a filtered append that keeps only Full and the
			// cut-family and adjust-family values.
			AppendDataPropertyToAvaiablePropertiesUvConditions(groupTraits.UvConditions, ref hashSet);

			//
			//	Geometry の取得処理
			//
			var hasMultiAngle6AnglesGeometry = false;
			// When the data holds any 3-angle geometry, the data geometries are added before the
			// plugin geometries; otherwise they are added after them.
			if (groupTraits.Geometries.Contains(Geometry.Geo_ma25) ||
			    groupTraits.Geometries.Contains(Geometry.Geo_ma45) ||
			    groupTraits.Geometries.Contains(Geometry.Geo_ma75))
			{
				hasMultiAngle6AnglesGeometry = true;
				AppendDataPropertyToAvaiableProperties(groupTraits.Geometries, ref hashSet);
			}

			foreach (var sensorPlugin in sensorPluginsList)
			{
				foreach (var item in sensorPlugin.AvailableGeometries)
				{
					hashSet.Add(item);
				}
			}
			
			if (!hasMultiAngle6AnglesGeometry)
			{
				AppendDataPropertyToAvaiableProperties(groupTraits.Geometries, ref hashSet);
			}

			//
			//	Opacity Backing の取得処理
			//
			foreach (var sensorPlugin in sensorPluginsList)
			{
				foreach (var item in sensorPlugin.AvailableOpacityBacking)
				{
					hashSet.Add(item);
				}
			}
			AppendDataPropertyToAvaiableProperties(groupTraits.OpacityBacking, ref hashSet);

			//
			//	Haze Backing の取得処理
			//
			foreach (var sensorPlugin in sensorPluginsList)
			{
				foreach (var item in sensorPlugin.AvailableHazeBacking)
				{
					hashSet.Add(item);
				}

				// A plugin reporting none of the five kinds sets the flag; the test sits in the
				// haze loop so each plugin is checked once.
				if (!sensorPlugin.AvailableSpecularComponents.Any() &&
				    !sensorPlugin.AvailableUvConditions.Any() &&
				    !sensorPlugin.AvailableGeometries.Any() &&
				    !sensorPlugin.AvailableOpacityBacking.Any() &&
				    !sensorPlugin.AvailableHazeBacking.Any())
				{
					hasNoGroupTrait = true;
				}
			}
			AppendDataPropertyToAvaiableProperties(groupTraits.HazeBacking, ref hashSet);
			

			//
			//	NoTraitの設定内容を確認する
			//	HasNoGroupTrait がtrueの場合は上記前提条件が成り立たないと、表示が NoTrait（なし）表示がされない
			//
			if (!hasNoGroupTrait)
			{
				// The data's flag is read only when no plugin has already set it, so either source
				// is enough to turn NoTrait on.
				hasNoGroupTrait = groupTraits.HasNoGroupTrait;
			}

			return (hashSet, hasNoGroupTrait);
		}

		/// <summary>
		/// Adds each data property not already in the set; the Contains test makes repeats a no-op,
		/// and the set passed by ref is filled in place.
		/// </summary>
		private void AppendDataPropertyToAvaiableProperties(List<IProperty> properties, ref HashSet<IProperty> hashSet)
		{
			//
			//	データから取得する処理
			//
			foreach (var property in properties)
			{
				//
				//	重複を避けながら、新値を追加する
				//
				if (!hashSet.Contains(property))
				{
					hashSet.Add(property);
				}
			}
		}

		/// <summary>
		/// An empty data list adds nothing. Full is added only if present, and values outside the
		/// cut and adjust families are not added by this method.
		/// </summary>
		private void AppendDataPropertyToAvaiablePropertiesUvConditions(List<IProperty> properties, ref HashSet<IProperty> hashSet)
		{
			//
			//	データから取得する処理
			//
			//	センサー機器で使用可能なUvCondition内に指定がされてない場合は、Uv Condition is None ということで終了する
			//
			if (properties.Count > 0)
			{
				//
				//	fullの設定がデータ内に存在する場合は追加する
				//
				if (properties.Contains(UvCondition.Full))
				{
					if (!hashSet.Contains(UvCondition.Full))
					{
						hashSet.Add(UvCondition.Full);
					}
				}

				//
				//	Cutがある場合は、データCutの他に、cut400, Cut420, Cut400Low, Cut420Lowも可能性として検索を行う
				//
				foreach (var property in properties)
				{
					// Compares by Value rather than by reference and adds the data's own instance
					// when it matches.
					if (property is UvCondition uv)
					{
						if (uv.Value == UvCondition.Cut.Value ||
						    uv.Value == UvCondition.Cut400.Value ||
						    uv.Value == UvCondition.Cut420.Value ||
						    uv.Value == UvCondition.Cut400Low.Value ||
						    uv.Value == UvCondition.Cut420Low.Value)
						{
							//
							//	グループコンポーネントに登録されていない場合は追加する
							//
							if (!hashSet.Contains(property))
							{
								hashSet.Add(property);
							}
						}
					}
				}


				//
				//	Adjustがある場合は、データAdjustの他に、adjust400, adjust420, Adjust400L, Adjust420Lも可能性として検索を行う
				//
				foreach (var property in properties)
				{
					// Same Value comparison for the adjust family: Adjust and the N and L forms of
					// 400 and 420.
					if (property is UvCondition uv)
					{
						if (uv.Value == UvCondition.Adjust.Value ||
						    uv.Value == UvCondition.Cut400N.Value ||
						    uv.Value == UvCondition.Cut400L.Value ||
						    uv.Value == UvCondition.Cut420N.Value ||
						    uv.Value == UvCondition.Cut420L.Value)
						{
							//
							//	グループコンポーネントに登録されていない場合は追加する
							//
							if (!hashSet.Contains(property))
							{
								hashSet.Add(property);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns each available property into a GroupTrait, merging families into one key, then
		/// adds NoTrait when required and sets the initial checks by mode.
		/// </summary>
		private IDictionary<GroupTrait, bool> CreateGroupSelectedStateList(IEnumerable<IProperty> avaiableProperties, bool hasNoGroupTrait, ModeEnum mode)
		{
			// 初期選択状態：
			// - Data 画面のグループトレイト一覧は、一つだけしか選択されません。
			//	 データ一覧表をリストに取得したとき、一番最初のグループトレイトが選択されます。
			// - Graph 画面のグループトレイトは、複数選択可能です。
			var selected = mode != ModeEnum.Data;

			// Graph mode starts every entry checked; Data mode starts them all unchecked and
			// checks one entry at the end.
			var dic = new Dictionary<GroupTrait, bool>();
			foreach (var item in avaiableProperties)
			{
				GroupTrait gt;
				// Example: available Cut400 and Cut420Low both become a Cut trait, so the second
				// is skipped by the key check and a single Cut entry remains.
				if (IsUvConditionCut(item))
				{
					// UvCondition - Cut 400/420 の GroupTrait は Cut で統一します
					gt = new GroupTrait(UvCondition.Cut);
				}
				else if (IsUvConditionAdjust(item))
				{
					// UvCondition - Adjust 400N/400L/420N/420L の GroupTrait は Adjust で統一します
					gt = new GroupTrait(UvCondition.Adjust);
				}
				else if (IsMultiAngle6AnglesDP(item))
				{
					// DPの場合、Leftの対称が存在すると表示されてしまうので、Left表示に置換します
					gt = new GroupTrait(ConvertMultiAngle6DpToLeft(item));
				}
				else if (IsBlackBacking(item))
				{
					// A haze black back also lands here, so the opacity and haze backings of one
					// colour share a single OpacityBacking key.
					gt = new GroupTrait(OpacityBacking.BlackBack);
				}
				else if (IsWhiteBacking(item))
				{
					gt = new GroupTrait(OpacityBacking.WhiteBack);
				}
				else
				{
					gt = new GroupTrait(item);
				}
				// The first occurrence wins; a repeat under GroupTrait key equality keeps the
				// entry already added.
				if (!dic.ContainsKey(gt))
				{
					dic.Add(gt, selected);
				}
			}
			// Any specular component, UV condition or backing among the properties also adds
			// NoTrait, even when the flag is false.
			if (hasNoGroupTrait || avaiableProperties.Where(p => HasNoGroupTrait(p)).Any())
			{
				dic.Add(GroupTrait.NoTrait, selected);
			}

			switch (mode)
			{
				case ModeEnum.Data:
					// Data mode checks only the entry returned first by enumeration; an empty map
					// stays empty.
					if (dic.Any())
					{
						// 最初の要素を選択状態にする
						dic[dic.First().Key] = true;
					}
					break;
				// Graph mode keeps the all-checked state set above.
				case ModeEnum.Graph:
					break;
				default:
					break;
			}
			
			return dic;
		}
	}
}
