/*
 * Holds one set of search conditions for measurement records and decides, through IsMatch, whether
 * a given Evaluation satisfies all of them. Instances come from the default constructor, which
 * sets no conditions, from the full constructor, or from FromDTO. FromDTO dispatches on the stored
 * version number and fills fields that older versions lack with fixed defaults, while ToDTO always
 * writes the version 3 shape. IsMatch takes the sample record from the Evaluation and ANDs
 * together one private check per condition kind; each check returns true when its condition is
 * unset, so an empty condition never excludes a record. For evaluation items and user-defined
 * info, entries on the same item are ORed and different items are ANDed.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
#nullable enable
	/// <summary>
	/// 測定データの検索条件設定.
	/// </summary>
	public class SearchDataSetting
	{
		/// <summary>
		/// 一覧表示モード.
		/// </summary>
		private SearchRangeItem searchRange;

		/// <summary>
		/// 検索設定のプリセット時の登録名.
		/// </summary>
		private string name = null!;

		/// <summary>
		/// 測定タイトル検索条件.
		/// </summary>
		private StringSearchEvaluationItem dataNameItem = null!;

		/// <summary>
		/// 測定日時範囲指定の開始日時.
		/// </summary>
		private DateTime? startDateTime;

		/// <summary>
		/// 測定日時範囲指定の終了日時.
		/// </summary>
		private DateTime? endDateTime;

		/// <summary>
		/// 測定日時範囲指定で開始時刻設定がされているかどうか.
		/// </summary>
		private bool hasStartTime;

		/// <summary>
		/// 測定日時範囲指定で終了時刻設定がされているかどうか.
		/// </summary>
		private bool hasEndTime;

		/// <summary>
		/// 合否判定指定.
		/// </summary>
		private List<Judgement> judgements = null!;

		/// <summary>
		/// 正反射状態指定.
		/// </summary>
		private List<SpecularComponentEnum> specularComponents = null!;

		/// <summary>
		/// 測定モード(通常／光沢／両方)指定.
		/// </summary>
		/// <remarks>
		/// 線形色差式の項目を表す<see cref="IProperty"/>を含む可能性がある.
		/// </remarks>
		private List<IProperty> measurementModes = null!;

		/// <summary>
		/// UV指定.
		/// </summary>
		private List<UvConditionEnum> uvConditions = null!;

		/// <summary>
		/// 測定面積指定.
		/// </summary>
		private List<MeasurementAreaEnum> measurementAreas = null!;

		/// <summary>
		/// 評価項目の検索条件.
		/// </summary>
		private List<ISearchEvaluationItem> evaluationItems = null!;

		/// <summary>
		/// 付加情報の検索条件.
		/// </summary>
		private List<ISearchUserDefinedInfoItem> userDefinedItems = null!;

		/// <summary>
		/// 視角指定.
		/// </summary>
		private List<GeometryEnum> directions = null!;

		/// <summary>
		/// データタグ.
		/// </summary>
		private List<DataTag> dataTags = null!;

		/// <summary>
		/// DataTagの検索条件.
		/// </summary>
		private DataTagSearchCondition dataTagCondition;

		/// <summary>
		/// データツリー表示モード.
		/// </summary>
		private DataTreeDisplayMode treeDisplayMode;

		/// <summary>
		/// Initializes a new instance of the <see cref="SearchDataSetting"/> class.
		/// </summary>
		public SearchDataSetting()
		{
			// Every condition list starts empty and the dates stay null, and each Match method
			// treats an empty list or null range as no filter, so a freshly built instance matches
			// every sample on those conditions. SearchRange, Name and DataTagCondition keep their
			// default values.
			this.DataNameItem = new StringSearchEvaluationItem(new PropertyListItem(ListItemCode.DataName, ListItemScope.Data, Resources.Strings_QC_DataNameTitle, Resources.Strings_QC_DataNameTitle, string.Empty));
			this.SpecularComponents = new List<SpecularComponentEnum>();
			// The backing field is set directly because the public property for it is named
			// Judgement rather than Judgements.
			this.judgements = new List<Judgement>();
			this.MeasurementModes = new List<IProperty>();
			this.SpecularComponents = new List<SpecularComponentEnum>();
			this.UvConditions = new List<UvConditionEnum>();
			this.Directions = new List<GeometryEnum>();
			this.MeasurementAreas = new List<MeasurementAreaEnum>();
			this.EvaluationItems = new List<ISearchEvaluationItem>();
			this.UserDefinedItems = new List<ISearchUserDefinedInfoItem>();
			this.DataTags = new List<DataTag>();
			// TargetClassification is also the value FromDTO_V1 supplies, since version 1 data
			// carries no tree display mode.
			this.TreeDisplayMode = DataTreeDisplayMode.TargetClassification;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SearchDataSetting"/> class.
		/// </summary>
		/// <param name="displayMode">表示範囲.</param>
		/// <param name="name">項目名.</param>
		/// <param name="dataNameItem">目標名項目.</param>
		/// <param name="startDateTime">開始日時.</param>
		/// <param name="endDateTime">終了日時.</param>
		/// <param name="hasStartTime">開始時刻が設定されているかどうか.</param>
		/// <param name="hasEndTime">終了時刻が設定されているかどうか.</param>
		/// <param name="judgements">合否判定.</param>
		/// <param name="specularComponents">正反射状態.</param>
		/// <param name="measurementModes">測定モード.</param>
		/// <param name="measAreas">測定エリア.</param>
		/// <param name="uvConditions">UVモード.</param>
		/// <param name="directions">視角モード.</param>
		/// <param name="datatags">データタグ.</param>
		/// <param name="condition">データタグ検索条件.</param>
		/// <param name="evaluations">評価結果項目</param>
		/// <param name="userdefinedInfo">付加情報項目</param>
		/// <param name="dataTreeDisplayMode">データツリー表示モード</param>
		public SearchDataSetting(SearchRangeItem displayMode, string name, StringSearchEvaluationItem dataNameItem, DateTime? startDateTime, DateTime? endDateTime, bool hasStartTime, bool hasEndTime, List<Judgement> judgements, List<SpecularComponentEnum> specularComponents, List<IProperty> measurementModes, List<MeasurementAreaEnum> measAreas, List<UvConditionEnum> uvConditions, List<GeometryEnum> directions, List<DataTag> datatags, DataTagSearchCondition condition, List<ISearchEvaluationItem> evaluations, List<ISearchUserDefinedInfoItem> userdefinedInfo, DataTreeDisplayMode dataTreeDisplayMode)
		{
			// The lists are stored as passed, not copied, so the caller and this instance share
			// them and later changes through either reference affect both.
			this.SearchRange = displayMode;
			this.Name = name;
			this.DataNameItem = dataNameItem;
			this.StartDateTime = startDateTime;
			this.EndDateTime = endDateTime;
			this.HasStartTime = hasStartTime;
			this.HasEndTime = hasEndTime;
			this.judgements = judgements;
			this.SpecularComponents = specularComponents;
			this.MeasurementModes = measurementModes;
			this.MeasurementAreas = measAreas;
			this.UvConditions = uvConditions;
			this.Directions = directions;
			this.DataTags = datatags;
			this.DataTagCondition = condition;
			this.EvaluationItems = evaluations;
			this.UserDefinedItems = userdefinedInfo;
			this.TreeDisplayMode = dataTreeDisplayMode;
		}

		/// <summary>
		/// Gets or sets 一覧表示反映.
		/// </summary>
		public SearchRangeItem SearchRange
		{
			get
			{
				return this.searchRange;
			}

			set
			{
				this.searchRange = value;
			}
		}

		/// <summary>
		/// Gets or sets 検索設定のプリセット時の登録名.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}

			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// Gets or sets 測定データ名検索条件.
		/// </summary>
		public StringSearchEvaluationItem DataNameItem
		{
			get
			{
				return this.dataNameItem;
			}

			set
			{
				this.dataNameItem = value;
			}
		}

		/// <summary>
		/// Gets or sets 測定日時範囲指定で選べる開始日時.
		/// </summary>
		public DateTime? StartDateTime
		{
			get
			{
				return this.startDateTime;
			}

			set
			{
				this.startDateTime = value;
			}
		}

		/// <summary>
		/// Gets or sets 測定日時範囲指定で選べる終了日時.
		/// </summary>
		public DateTime? EndDateTime
		{
			get
			{
				return this.endDateTime;
			}

			set
			{
				this.endDateTime = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether 開始時刻が設定されているかどうか.
		/// </summary>
		public bool HasStartTime
		{
			get
			{
				return this.hasStartTime;
			}

			set
			{
				this.hasStartTime = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether 終了時刻が設定されているかどうか.
		/// </summary>
		public bool HasEndTime
		{
			get
			{
				return this.hasEndTime;
			}

			set
			{
				this.hasEndTime = value;
			}
		}

		/// <summary>
		/// Gets or sets 合否判定検索条件.
		/// </summary>
		public List<Judgement> Judgement
		{
			get
			{
				return this.judgements;
			}

			set
			{
				this.judgements = value;
			}
		}

		/// <summary>
		/// Gets or sets 正反射状態検索条件.
		/// </summary>
		public List<SpecularComponentEnum> SpecularComponents
		{
			get
			{
				return this.specularComponents;
			}

			set
			{
				this.specularComponents = value;
			}
		}

		/// <summary>
		/// Gets or sets 測定モード検索条件.
		/// </summary>
		/// <remarks>
		/// 線形色差式の項目を表す<see cref="IProperty"/>を含む可能性がある.
		/// </remarks>
		public List<IProperty> MeasurementModes
		{
			get
			{
				return this.measurementModes;
			}

			set
			{
				this.measurementModes = value;
			}
		}

		/// <summary>
		/// Gets or sets UV条件検索条件.
		/// </summary>
		public List<UvConditionEnum> UvConditions
		{
			get
			{
				return this.uvConditions;
			}

			set
			{
				this.uvConditions = value;
			}
		}

		/// <summary>
		/// Gets or sets 測定面積検索条件.
		/// </summary>
		public List<MeasurementAreaEnum> MeasurementAreas
		{
			get
			{
				return this.measurementAreas;
			}

			set
			{
				this.measurementAreas = value;
			}
		}

		/// <summary>
		/// Gets or sets ListItemに対する検索条件.
		/// </summary>
		public List<ISearchEvaluationItem> EvaluationItems
		{
			get
			{
				return this.evaluationItems;
			}

			set
			{
				this.evaluationItems = value;
			}
		}

		/// <summary>
		/// Gets or sets 測定時の付加情報検索.
		/// </summary>
		public List<ISearchUserDefinedInfoItem> UserDefinedItems
		{
			get
			{
				return this.userDefinedItems;
			}

			set
			{
				this.userDefinedItems = value;
			}
		}

		/// <summary>
		/// Gets or sets 視角検索条件.
		/// </summary>
		public List<GeometryEnum> Directions
		{
			get
			{
				return this.directions;
			}

			set
			{
				this.directions = value;
			}
		}

		/// <summary>
		/// Gets or sets 検索条件に使用するデータタグ.
		/// </summary>
		public List<DataTag> DataTags
		{
			get
			{
				return this.dataTags;
			}

			set
			{
				this.dataTags = value;
			}
		}

		/// <summary>
		/// Gets or sets データタグの検索条件.
		/// </summary>
		public DataTagSearchCondition DataTagCondition
		{
			get
			{
				return this.dataTagCondition;
			}

			set
			{
				this.dataTagCondition = value;
			}
		}

		/// <summary>
		/// Gets or sets データツリー表示モード.
		/// </summary>
		public DataTreeDisplayMode TreeDisplayMode
		{
			get
			{
				return this.treeDisplayMode;
			}

			set
			{
				this.treeDisplayMode = value;
			}
		}

		/// <summary>
		/// 本クラスのインスタンスを作成します。
		/// </summary>
		/// <param name="dto">本クラスに変換するDTO.</param>
		/// <returns>本クラスのインスタンス.</returns>
		/// <remarks>
		/// ISearchDataSettingDTOは互換性を考慮していません。
		/// これはデータベース記録を表す一時的なデータ構造であり、揮発性です。
		/// </remarks>
		public static SearchDataSetting FromDTO(ISearchDataSettingDTO? dto)
		{
			// A null DTO is reported as invalid read data rather than producing an instance with
			// no conditions.
			if (dto is null)
				throw new InvalidReadDataApplicationException(Resources.Strings_DTOIsNull, string.Empty);

			// Each version has its own DTO class, and the matching FromDTO_Vn method also checks
			// that the runtime type agrees with the version number. Any version other than 1, 2 or
			// 3 throws NotImplementedException, so adding a version needs a new case here.
			switch (dto.Version)
			{
				case 1:
					return FromDTO_V1(dto);

				case 2:
					return FromDTO_V2(dto);

				case 3:
					return FromDTO_V3(dto);

				default:
					throw new NotImplementedException();
			}
		}

		/// <summary>
		/// DTOクラスのインスタンスを作成します。
		/// </summary>
		/// <returns>DTOクラスのインスタンス.</returns>
		public ISearchDataSettingDTO ToDTO()
		{
			// Always writes the version 3 layout, so a setting read from version 1 or 2 data is
			// upgraded when saved again. Nested objects are converted through their own ToDTO
			// methods, while the enum lists and the Judgement list are passed as the same list
			// instances.
			return new SearchDataSettingDTO_V3(
				SearchRange.ToDTO(),
				Name,
				DataNameItem.ToDTO(),
				StartDateTime,
				EndDateTime,
				HasStartTime,
				HasEndTime,
				Judgement,
				SpecularComponents,
				MeasurementModes.Select(i => i.ToIPropertyDTO()).ToList(),
				MeasurementAreas,
				UvConditions,
				Directions,
				DataTags.Select(i => i.ToDTO()).ToList(),
				DataTagCondition,
				EvaluationItems.Select(i => i.ToISearchEvaluationDTO()).ToList(),
				UserDefinedItems.Select(i => i.ToISearchUserDefinedInfoItemDTO()).ToList(),
				TreeDisplayMode);
		}

		/// <summary>
		/// 各検索条件と比較し、検索条件を満たしているかどうかを求めます。
		/// </summary>
		/// <param name="sample">サンプル.</param>
		/// <returns>検索条件を満たしている場合はtrue.</returns>
		public bool IsMatch(Evaluation sample)
		{
			// Each check runs even after an earlier one has failed, because &= on bool evaluates
			// its right side every time; the result is true only when every check returns true.
			bool result = true;
			// When the Evaluation carries its own Sample, that sample's data is checked; otherwise
			// its Target is used. The judgement, data name and evaluation item checks take the
			// Evaluation itself, because they read its computed results.
			var s = sample.Sample is null ? sample.Target : (Sample)sample.Sample;

			result &= MatchJudgement(sample);
			result &= MatchDateTime(s);
			result &= MatchMeasurementMode(s);
			result &= MatchSpecularComponent(s);
			result &= MatchMeasurementArea(s);
			result &= MatchUVCondition(s);
			result &= MatchDirection(s);
			result &= MathDataNameResult(sample);
			result &= MatchListItemValue(sample);
			result &= MatchUserDefinedInfo(s);
			result &= MatchDataTag(s);

			return result;
		}

		/// <summary>
		/// 検索条件に利用している使用者記入情報の定義を更新します。
		/// </summary>
		/// <param name="udlist">新たな使用者記入情報一覧.</param>
		public void UpdateUserDefinedInfomation(UserDefinedInformationList udlist)
		{
			// Entries are matched to the new list by the GUID of their record; an entry whose GUID
			// is absent from udlist keeps its old record unchanged.
			foreach (var srcRecord in this.UserDefinedItems)
			{
				if (udlist.Records.TryGetValue(srcRecord.Record.GUID, out var newRecord))
					srcRecord.UpdateRecord(newRecord);
			}
		}

		/// <summary>
		/// V3のデータ表現からインスタンスを作成します。
		/// </summary>
		/// <param name="dto">DTO.</param>
		/// <returns>本クラスのインスタンス.</returns>
		private static SearchDataSetting FromDTO_V3(ISearchDataSettingDTO dto)
		{
			// All three converters throw the same exception when the DTO's class does not belong
			// to the version it reports.
			if (dto is not SearchDataSettingDTO_V3 sdsDTO)
				throw new InvalidReadDataApplicationException(Resources.Strings_SearchDataSetting_DTOTypeIsNotSameVersion, string.Empty);

			// Version 3 is the only version that stores a data name condition; the other fields
			// are converted the same way in all three versions.
			return new SearchDataSetting(
				SearchRangeItem.FromDTO(sdsDTO.SearchRange),
				sdsDTO.Name,
				StringSearchEvaluationItem.FromDTO(sdsDTO.DataName),
				sdsDTO.StartDateTime,
				sdsDTO.EndDateTime,
				sdsDTO.HasStartTime,
				sdsDTO.HasEndTime,
				sdsDTO.Judgement,
				sdsDTO.SpecularComponents,
				sdsDTO.MeasurementModes.Select(i => IPropertyModelerFromDTO.FromDTO(i)).ToList(),
				sdsDTO.MeasurementAreas,
				sdsDTO.UvConditions,
				sdsDTO.Directions,
				sdsDTO.DataTags.Select(i => DataTag.FromDTO(i)).ToList(),
				sdsDTO.DataTagCondition,
				sdsDTO.EvaluationItems.Select(i => ISearchEvaluationFromDTOModeler.FromDTO(i)).ToList(),
				sdsDTO.UserDefinedItems.Select(i => ISearchUserDefinedInfoItemFromDTOModeler.FromDTO(i)).ToList(),
				sdsDTO.TreeDisplayMode);
		}

		/// <summary>
		/// V2のデータ表現からインスタンスを作成します。
		/// </summary>
		/// <param name="dto">DTO.</param>
		/// <returns>本クラスのインスタンス.</returns>
		private static SearchDataSetting FromDTO_V2(ISearchDataSettingDTO dto)
		{
			if (dto is not SearchDataSettingDTO_V2 sdsDTO)
				throw new InvalidReadDataApplicationException(Resources.Strings_SearchDataSetting_DTOTypeIsNotSameVersion, string.Empty);

			// Version 2 data has no data name condition, so a new item of the same form as in the
			// default constructor takes its place.
			return new SearchDataSetting(
				SearchRangeItem.FromDTO(sdsDTO.SearchRange),
				sdsDTO.Name,
				new StringSearchEvaluationItem(new PropertyListItem(ListItemCode.DataName, ListItemScope.Data, Resources.Strings_QC_DataNameTitle, Resources.Strings_QC_DataNameTitle, string.Empty)),
				sdsDTO.StartDateTime,
				sdsDTO.EndDateTime,
				sdsDTO.HasStartTime,
				sdsDTO.HasEndTime,
				sdsDTO.Judgement,
				sdsDTO.SpecularComponents,
				sdsDTO.MeasurementModes.Select(i => IPropertyModelerFromDTO.FromDTO(i)).ToList(),
				sdsDTO.MeasurementAreas,
				sdsDTO.UvConditions,
				sdsDTO.Directions,
				sdsDTO.DataTags.Select(i => DataTag.FromDTO(i)).ToList(),
				sdsDTO.DataTagCondition,
				sdsDTO.EvaluationItems.Select(i => ISearchEvaluationFromDTOModeler.FromDTO(i)).ToList(),
				sdsDTO.UserDefinedItems.Select(i => ISearchUserDefinedInfoItemFromDTOModeler.FromDTO(i)).ToList(),
				sdsDTO.TreeDisplayMode);
		}

		/// <summary>
		/// V1のデータ表現からインスタンスを作成します。
		/// </summary>
		/// <param name="dto">DTO.</param>
		/// <returns>本クラスのインスタンス.</returns>
		private static SearchDataSetting FromDTO_V1(ISearchDataSettingDTO dto)
		{
			if (dto is not SearchDataSettingDTO_V1 sdsDTO)
				throw new InvalidReadDataApplicationException(Resources.Strings_SearchDataSetting_DTOTypeIsNotSameVersion, string.Empty);

			// Version 1 lacks both the data name condition and the tree display mode, so both are
			// filled with the same defaults the default constructor uses.
			return new SearchDataSetting(
				SearchRangeItem.FromDTO(sdsDTO.SearchRange),
				sdsDTO.Name,
				new StringSearchEvaluationItem(new PropertyListItem(ListItemCode.DataName, ListItemScope.Data, Resources.Strings_QC_DataNameTitle, Resources.Strings_QC_DataNameTitle, string.Empty)),
				sdsDTO.StartDateTime,
				sdsDTO.EndDateTime,
				sdsDTO.HasStartTime,
				sdsDTO.HasEndTime,
				sdsDTO.Judgement,
				sdsDTO.SpecularComponents,
				sdsDTO.MeasurementModes.Select(i => IPropertyModelerFromDTO.FromDTO(i)).ToList(),
				sdsDTO.MeasurementAreas,
				sdsDTO.UvConditions,
				sdsDTO.Directions,
				new List<DataTag>(sdsDTO.DataTags.Select(i => DataTag.FromDTO(i))),
				sdsDTO.DataTagCondition,
				sdsDTO.EvaluationItems.Select(i => ISearchEvaluationFromDTOModeler.FromDTO(i)).ToList(),
				sdsDTO.UserDefinedItems.Select(i => ISearchUserDefinedInfoItemFromDTOModeler.FromDTO(i)).ToList(),
				DataTreeDisplayMode.TargetClassification);
		}

		/// <summary>
		/// 合否判定と一致しているかどうかを求めます.
		/// </summary>
		/// <param name="sample">サンプル.</param>
		/// <returns>合否判定指定が一致している場合はtrue.</returns>
		private bool MatchJudgement(Evaluation sample)
		{
			// An empty judgement list means no judgement filter.
			if (this.judgements.Any() == false)
				return true;

			// Only the overall judgement is tested: if the list holds judgements A and B, an
			// evaluation whose TotalJudgement is B matches and one whose TotalJudgement is C does
			// not.
			var t = new List<Judgement>();
			t.Add(sample.TotalJudgement);

			return this.judgements.Intersect(t.Distinct()).Any();
		}

		/// <summary>
		/// 測定日時の範囲指定と一致しているかどうかを求めます.
		/// </summary>
		/// <param name="sample">サンプル.</param>
		/// <returns>測定日時が範囲内にある場合はtrue.</returns>
		private bool MatchDateTime(Sample sample)
		{
			// With neither bound set, the date condition is off; with only one set, the other side
			// stays true.
			if (StartDateTime == null && EndDateTime == null)
				return true;

			bool startCompare;
			bool endCompare;

			startCompare = true;
			endCompare = true;

			// The sample must have a creation date once a bound is set, because the null-forgiving
			// access reads it without a check.
			var sampleDatetime = sample.CreatedDate!.Value;

			if (StartDateTime != null)
			{
				// The start bound is inclusive.
				startCompare = StartDateTime! <= sampleDatetime.Value.DateTime;
			}
			if (EndDateTime != null)
			{
				// When start and end are the same value at midnight, the end bound moves to the
				// next midnight and becomes exclusive, so the whole of that day is found: for a
				// day D at 0:00, samples from D 0:00 up to but not including D+1 0:00 match.
				if (IsEmptyEndDateTimeWithSameDate())
				{
					endCompare = sampleDatetime < EndDateTime!.Value.AddDays(1);
				}
				else
				{
					// In every other case the end bound is compared as given and is inclusive.
					endCompare = sampleDatetime.Value.DateTime <= EndDateTime!;
				}
			}

			return startCompare && endCompare;
		}

		/// <summary>
		/// "0:00:00"以外の時刻指定がされておらず、開始日時と終了日時の日付と比較しているかどうかを求めます.
		/// </summary>
		/// <returns>終了日時に時刻指定がされておらず、開始日時と終了日時の日付と比較している場合は<c>true.</c><br />
		/// 開始日時と終了日時の日付と比較していない、もしくは、"0:00:00"以外の時刻指定がされている場合は<c>false.</c></returns>
		private bool IsEmptyEndDateTimeWithSameDate()
		{
			// Returns true only when start and end are equal, time included, and the end time of
			// day is exactly zero. A null start with a set end differs from the end and so gives
			// false.
			if (StartDateTime != EndDateTime)
			{
				return false;
			}
			else if (EndDateTime?.TimeOfDay != TimeSpan.Zero)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 測定モード(通常／光沢／両方)と一致しているかどうかを求めます.
		/// </summary>
		/// <param name="sample">サンプル.</param>
		/// <returns>測定モード(通常／光沢／両方)が一致している場合はtrue.</returns>
		private bool MatchMeasurementMode(Sample sample)
		{
			// An empty mode list means no filter; otherwise the sample matches when any selected
			// mode is found, so the selected modes are ORed.
			if (this.MeasurementModes.Any() == false)
				return true;

			bool matched = false;

			foreach (var prop in this.MeasurementModes)
			{
				// Spectrum data takes precedence: when the sample has spectra, its color bank
				// entries are not checked for this mode.
				if (sample.Data.HasSpectrumData())
				{
					foreach (var spec in sample.Data.Spectrums)
					{
						// When the property ID is absent, specProperty is left null and that
						// spectrum adds no match for a non-null selected property.
						spec.Properties.TryGetValue(prop.ID, out var specProperty);
						matched |= specProperty == prop;
					}
				}
				else if (sample.Data.HasColorBankData())
				{
					foreach (var bank in sample.Data.Colors)
					{
						bank.Properties.TryGetValue(prop.ID, out var bankProperty);
						matched |= bankProperty == prop;
					}
				}

				// 注: 色度値データとクラリティー/グロスの双方を持っている場合、色度のプロパティにはMeasurementModeがあるが光沢が含まれているか読み取れない
				// ヘイズのPropertyにはMeasurementModeが無いので、色度とヘイズの結果が得られていてPropertyのMeasuremnetModeが光沢のみあるいは全て持つなら検索条件に該当する
				if ((this.HasGloss(prop)) && (sample.Data.HasPhysicalData()))
				{
					var gloss = sample.Data.PhysicalProperties.Where(a => a is ColorGloss);
					matched |= (gloss.Any());
				}
			}

			return matched;
		}

		/// <summary>
		/// PropertyにMeasurementModeがあるか.
		/// </summary>
		/// <param name="prop">対象となるProperty.</param>
		/// <returns>光沢があればTrue.</returns>
		private bool HasGloss(IProperty prop)
		{
			// Only a MeasurementMode property can count as gloss; any other IProperty returns
			// false.
			return
				prop is MeasurementMode mode &&
				(mode.Value == MeasurementModeEnum.GLOSS_ONLY || mode.Value == MeasurementModeEnum.GLOSS_ONLY);
		}

		/// <summary>
		/// 正反射状態と一致しているかどうかを求めます.
		/// </summary>
		/// <param name="sample">サンプル.</param>
		/// <returns>正反射状態が一致している場合はtrue.</returns>
		private bool MatchSpecularComponent(Sample sample)
		{
			// Matches when any spectrum, or, when the sample has no spectra, any color bank, has a
			// SpecularComponent property whose value is in the list. A sample with neither kind of
			// data does not match once the list is non-empty.
			if (this.SpecularComponents.Any() == false)
				return true;

			var matched = false;

			if (sample.Data.HasSpectrumData())
			{
				foreach (var spec in sample.Data.Spectrums)
				{
					// Entries without the property, or with a property of another type, contribute
					// nothing and do not cause a failure.
					spec.Properties.TryGetValue(PropertyCode.SpecularComponent, out IProperty? specprop);

					if (specprop is SpecularComponent specComponent)
					{
						matched |= SpecularComponents.Contains(specComponent.Value);
					}
				}
			}
			else if (sample.Data.HasColorBankData())
			{
				foreach (var bank in sample.Data.Colors)
				{
					bank.Properties.TryGetValue(PropertyCode.SpecularComponent, out IProperty? bankprop);

					if (bankprop is SpecularComponent specComponent)
					{
						matched |= SpecularComponents.Contains(specComponent.Value);
					}
				}
			}

			return matched;
		}

		/// <summary>
		/// 測定面積と一致しているかどうかを求めます.
		/// </summary>
		/// <param name="sample">サンプル.</param>
		/// <returns>測定面積が一致している場合はtrue.</returns>
		private bool MatchMeasurementArea(Sample sample)
		{
			// Uses the same spectrum-first, any-entry-matches rule as the specular component
			// check, applied to the measurement area property.
			if (this.MeasurementAreas.Any() == false)
				return true;

			var matched = false;

			if (sample.Data.HasSpectrumData())
			{
				foreach (var spec in sample.Data.Spectrums)
				{
					spec.Properties.TryGetValue(PropertyCode.MeasurementArea, out IProperty? specprop);
					if (specprop is MeasurementArea specMask)
					{
						matched |= (specMask != null) && (this.MeasurementAreas.Contains(specMask.Value));
					}
				}
			}
			else if (sample.Data.HasColorBankData())
			{
				foreach (var bank in sample.Data.Colors)
				{
					bank.Properties.TryGetValue(PropertyCode.MeasurementArea, out IProperty? bankprop);
					if (bankprop is MeasurementArea specMask)
					{
						matched |= (specMask != null) && (this.MeasurementAreas.Contains(specMask.Value));
					}
				}
			}

			return matched;
		}

		/// <summary>
		/// UV条件に指定されたUVモードと一致しているかどうかを求めます.
		/// </summary>
		/// <param name="sample">サンプル.</param>
		/// <returns>UVモードが一致している場合はtrue.</returns>
		private bool MatchUVCondition(Sample sample)
		{
			// Uses the same spectrum-first, any-entry-matches rule, applied to the UV condition
			// property.
			if (this.UvConditions.Any() == false)
				return true;

			var matched = false;

			if (sample.Data.HasSpectrumData())
			{
				foreach (var spec in sample.Data.Spectrums)
				{
					spec.Properties.TryGetValue(PropertyCode.UVCondition, out IProperty? specprop);
					if (specprop is UvCondition specUV)
					{
						matched |= (specUV != null) && (this.UvConditions.Contains(specUV.Value));
					}
				}
			}
			else if (sample.Data.HasColorBankData())
			{
				foreach (var bank in sample.Data.Colors)
				{
					bank.Properties.TryGetValue(PropertyCode.UVCondition, out IProperty? bankprop);
					if (bankprop is UvCondition specUV)
					{
						matched |= (specUV != null) && (this.UvConditions.Contains(specUV.Value));
					}
				}
			}

			return matched;
		}

		/// <summary>
		/// 視角条件に指定されている視角モードと一致しているかどうかを求めます.
		/// </summary>
		/// <param name="sample">サンプル.</param>
		/// <returns>視角が一致している場合はtrue.</returns>
		private bool MatchDirection(Sample sample)
		{
			// Uses the same spectrum-first, any-entry-matches rule, applied to the geometry
			// property.
			if (this.Directions.Any() == false)
				return true;

			var matched = false;

			if (sample.Data.HasSpectrumData())
			{
				foreach (var spec in sample.Data.Spectrums)
				{
					spec.Properties.TryGetValue(PropertyCode.Geometry, out IProperty? specprop);
					if (specprop is Geometry specGeo)
					{
						matched |= (specGeo != null) && (this.Directions.Contains(specGeo.Value));
					}
				}
			}
			else if (sample.Data.HasColorBankData())
			{
				foreach (var bank in sample.Data.Colors)
				{
					bank.Properties.TryGetValue(PropertyCode.Geometry, out IProperty? bankprop);
					if (bankprop is Geometry specGeo)
					{
						matched |= (specGeo != null) && (this.Directions.Contains(specGeo.Value));
					}
				}
			}

			return matched;
		}

		/// <summary>
		/// 評価項目と一致しているかどうかを求めます.
		/// </summary>
		/// <param name="evaluation">評価結果.</param>
		/// <returns>評価項目が一致している場合はtrue.</returns>
		private bool MatchListItemValue(Evaluation evaluation)
		{
			if (this.EvaluationItems.Any() == false)
				return true;

			// Conditions are grouped by the Id of their original item. A group passes if any one
			// of its conditions matches, and every group must pass. Example: two ranges on item X,
			// 0 to 1 and 5 to 6, plus one condition on item Y match a sample whose X is 5.5 and
			// whose Y matches.
			var evaluationItemGroups = this.EvaluationItems.GroupBy(i => i.OriginalItem.Id);
			foreach (var group in evaluationItemGroups)
			{
				var matched = false;
				foreach (ISearchEvaluationItem item in group)
				{
					// A Data-scope item has one result for the whole evaluation; any other scope
					// is evaluated once per group trait key in BankJudgement, and a match on any
					// one trait is enough.
					if (item.OriginalItem.Scope == ListItemScope.Data)
					{
						var result = evaluation.GetOrCalculateResult(item.OriginalItem);

						// Result types not listed here leave matched unchanged, so such a
						// condition cannot satisfy its group by itself.
						switch (result)
						{
							case NumericalEvaluationResult numericalResult:
								matched |= this.MatchNumericalEvaluationResult(numericalResult, item as NumericalSearchEvaluationItem);
								break;

							case StringEvaluationResult stringResult:
								matched |= this.MatchStringEvaluationResult(stringResult, item);
								break;

							default:
								break;
						}
					}
					// GroupTraitに対するマッチング
					else
					{
						// If BankJudgement has no keys, a non-Data-scope condition cannot match.
						foreach (var groupTrait in evaluation.BankJudgement.Keys)
						{
							var result = evaluation.GetOrCalculateResult(groupTrait, item.OriginalItem);
							switch (result)
							{
								case NumericalEvaluationResult numericalResult:
									matched |= this.MatchNumericalEvaluationResult(numericalResult, item as NumericalSearchEvaluationItem);
									break;

								case StringEvaluationResult stringResult:
									matched |= this.MatchStringEvaluationResult(stringResult, item);
									break;

								case JudgeEvaluationResult judgeResult:
									matched |= this.MatchJudgeEvaluationResult(judgeResult, item as JudgementSearchEvaluationItem);
									break;

								case EllipseEvaluationResult judgeResult:
									{
										//EllipseEvaluationResultの場合、内部でJudgeEvaluationResultを使用するのでコンバートしてマッチングする
										var jre = new JudgeEvaluationResult(judgeResult.Judgement);
										matched |= this.MatchJudgeEvaluationResult(jre, item as JudgementSearchEvaluationItem);
									}
									break;

								case ColorAssessmentEvaluationResult assessmentResult:
									matched |= this.MatchNumericalAssesmentEvaluationResult(assessmentResult, item as NumericalSearchEvaluationItem);
									break;

								default:
									break;
							}
						}
					}

				}
				// The first group with no matching condition ends the search with false; later
				// groups are not evaluated.
				if (!matched)
				{
					return matched;
				}
			}
			return true;
		}

		/// <summary>
		/// 目標名結果が一致しているかどうかを求めます.
		/// </summary>
		/// <param name="evaluation">評価結果.</param>
		/// <returns>目標名結果が一致している場合はtrue.</returns>
		public bool MathDataNameResult(Evaluation evaluation)
		{
			// An unset or empty data name condition does not filter anything.
			if (this.DataNameItem is null || this.DataNameItem.Value.Length == 0)
				return true;

			var tmgnameItem = this.DataNameItem;
			// The result of the data name item is treated as a string result and compared with the
			// condition's string rule.
			var result = evaluation.GetOrCalculateResult(tmgnameItem.OriginalItem);

			var matched = false;
			if (MatchStringEvaluationResult(result as StringEvaluationResult, tmgnameItem) == false)
			{
				return matched;
			}

			return true;
		}

		/// <summary>
		/// 数値による評価結果が一致しているかどうかを求めます.
		/// </summary>
		/// <param name="result">数値による評価結果.</param>
		/// <param name="item">数値による検索条件.</param>
		/// <returns>数値による評価結果が一致している場合はtrue.</returns>
		private bool MatchNumericalEvaluationResult(NumericalEvaluationResult result, NumericalSearchEvaluationItem item)
		{
			// Both bounds are inclusive, and a missing bound leaves that side open; with neither
			// bound set, every value matches. Example: Lower 1.0 and Upper 2.0 accept 2.0 and
			// reject 2.01.
			var matched = true;
			if (item.Lower.HasValue)
			{
				matched &= result.Value >= item.Lower.Value;
			}

			if (item.Upper.HasValue)
			{
				matched &= result.Value <= item.Upper.Value;
			}

			return matched;
		}

		/// <summary>
		/// 数値による評価結果が一致しているかどうかを求めます.
		/// </summary>
		/// <param name="result">数値による評価結果.</param>
		/// <param name="item">数値による検索条件.</param>
		/// <returns>数値による評価結果が一致している場合はtrue.</returns>
		private bool MatchNumericalEvaluationResult(double result, NumericalSearchEvaluationItem item)
		{
			// Same inclusive, open-when-missing bound rule as the overload above, for a value that
			// has already been parsed.
			var matched = true;
			if (item.Lower.HasValue)
			{
				matched &= result >= item.Lower.Value;
			}

			if (item.Upper.HasValue)
			{
				matched &= result <= item.Upper.Value;
			}

			return matched;
		}
		/// <summary>
		/// 文字列として表記されている数値による評価結果が一致しているかどうかを求めます.
		/// </summary>
		/// <param name="result">数値による評価結果.</param>
		/// <param name="item">数値による検索条件.</param>
		/// <returns>数値による評価結果が一致している場合はtrue.</returns>
		private bool MatchNumericalAssesmentEvaluationResult(ColorAssessmentEvaluationResult result, NumericalSearchEvaluationItem item)
		{
			var matched = true;
			// The assessment value is text parsed with the current culture's number format; text
			// that does not parse never matches, even when neither bound is set.
			if (double.TryParse(result.Value, out double convert))
			{
				if (item.Lower.HasValue)
				{
					matched &= convert >= item.Lower.Value;
				}

				if (item.Upper.HasValue)
				{
					matched &= convert <= item.Upper.Value;
				}

				return matched;
			}
			return false;
		}


		/// <summary>
		/// 文字列による評価結果が一致しているかどうかを求めます.
		/// </summary>
		/// <param name="result">文字列による評価結果.</param>
		/// <param name="item">評価項目検索条件.</param>
		/// <returns>文字列による評価結果が一致している場合はtrue.</returns>
		/// <exception cref="NotSupportedException">サポートしない文字列検索条件.</exception>
		private bool MatchStringEvaluationResult(StringEvaluationResult result, ISearchEvaluationItem item)
		{
			// A numerical condition on a string result matches when the text parses as a number
			// within the bounds. If it does not parse or falls outside them, only the string
			// branch below can still return true.
			if (item is NumericalSearchEvaluationItem nsItem
				&& double.TryParse(result.Value, out var r)
				&& this.MatchNumericalEvaluationResult(r, nsItem))
			{
				return true;
			}
			else if (item is StringSearchEvaluationItem ssItem)
			{
				// Hands a string condition to the overload that applies the contain or match
				// rules.
				return this.MatchStringEvaluationResult(result, ssItem);
			}
			else
				return false;
		}

		/// <summary>
		/// 文字列による評価結果が一致しているかどうかを求めます.
		/// </summary>
		/// <param name="result">文字列による評価結果.</param>
		/// <param name="item">文字列による検索条件.</param>
		/// <returns>文字列による評価結果が一致している場合はtrue.</returns>
		/// <exception cref="NotSupportedException">サポートしない文字列検索条件.</exception>
		private bool MatchStringEvaluationResult(StringEvaluationResult result, StringSearchEvaluationItem item)
		{
			// Comparisons are ordinal and case-sensitive: result "ABC" with Contain "B" matches,
			// and Match "abc" does not. An empty or null result matches Contain and Match only
			// when the search value is empty as well, and matches NotContain and NotMatch only
			// when the search value is not empty.
			switch (item.StringSearchCondition)
			{
				case StringSearchCondition.Contain:
					if (string.IsNullOrEmpty(result.Value))
					{
						return string.IsNullOrEmpty(item.Value);
					}
					else
					{
						return result.Value.Contains(item.Value);
					}

				case StringSearchCondition.NotContain:
					if (string.IsNullOrEmpty(result.Value))
					{
						return !string.IsNullOrEmpty(item.Value);
					}
					else
					{
						return !result.Value.Contains(item.Value);
					}

				case StringSearchCondition.Match:
					if (string.IsNullOrEmpty(result.Value))
					{
						return string.IsNullOrEmpty(item.Value);
					}
					else
					{
						return result.Value == item.Value;
					}

				case StringSearchCondition.NotMatch:
					if (string.IsNullOrEmpty(result.Value))
					{
						return !string.IsNullOrEmpty(item.Value);
					}
					else
					{
						return result.Value != item.Value;
					}

				default:
					// A condition value outside these four throws instead of being treated as a
					// non-match.
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// 合否判定による評価結果が一致しているかどうかを求めます.
		/// </summary>
		/// <param name="result">合否判定による評価結果.</param>
		/// <param name="item">合否判定による検索条件.</param>
		/// <returns>合否判定による評価結果が一致している場合はtrue.</returns>
		private bool MatchJudgeEvaluationResult(JudgeEvaluationResult result, JudgementSearchEvaluationItem item)
		{
			// Matches only when the judgement equals the condition exactly.
			if (result.Judgement == item.JudgementSearchCondition)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 測定記入情報と一致するか求めます.
		/// </summary>
		/// <param name="sample">サンプル.</param>
		/// <returns>測定記入情報項目の指定が一致する場合はtrue.</returns>
		private bool MatchUserDefinedInfo(Sample sample)
		{
			// An empty list means no filter.
			if (this.UserDefinedItems.Any() == false)
				return true;

			// Conditions are grouped by record GUID: any condition in a group can satisfy it,
			// every group must be satisfied, and the first failing group returns false. Condition
			// types other than the three handled here add nothing to their group.
			foreach (var group in this.UserDefinedItems.GroupBy(i => i.Record.GUID))
			{
				var matched = false;
				foreach (var spec in group)
				{
					if (spec is StringUserDefinedInfoItem stringValue)
					{
						matched |= IsMatchUserDefinedInfo(stringValue, sample);
					}
					else if (spec is NumericalUserDefinedInfoItem numValue)
					{
						matched |= IsMatchUserDefinedInfo(numValue, sample);
					}
					else if (spec is ListItemUserDefinedInfoItem listValue)
					{
						matched |= IsMatchUserDefinedInfo(listValue, sample);
					}
				}
				if (!matched)
				{
					return matched;
				}
			}
			return true;
		}

		/// <summary>
		/// 使用者記入情報の選択型検索条件と一致しているかどうかを求めます。
		/// </summary>
		/// <param name="srcInfo">選択型検索条件</param>
		/// <param name="sample">サンプル</param>
		/// <returns>一致して居る場合は<c>true</c></returns>
		private bool IsMatchUserDefinedInfo(ListItemUserDefinedInfoItem srcInfo, Sample sample)
		{
			// The sample's info is a nested collection; every inner value is scanned, and an entry
			// counts only when it is a selection info whose item name equals the condition's name.
			var infos = sample.AdditionalInfomation.UserDefinedInformations.Values;

			bool matched = false;
			bool hasItem = false;
			foreach (var sampleInfo in infos.Values)
			{
				if (sampleInfo is UserDefinedSelectionInfo selectInfo &&
				    srcInfo.Name == sampleInfo.Item.ItemName)
				{
					hasItem = true;
					// matched is overwritten rather than combined, so if several entries share the
					// name, the last one in enumeration order decides.
					matched = srcInfo.SelectedItems.Contains(selectInfo.Value);
				}
			}

			// A sample that lacks the named item never matches, whatever the condition is.
			if (!hasItem)
				return false;

			return matched;
		}

		/// <summary>
		/// 使用者記入情報の数値型検索条件と一致しているかどうかを求めます。
		/// </summary>
		/// <param name="srcInfo">数値型検索条件</param>
		/// <param name="sample">サンプル</param>
		/// <returns>一致して居る場合は<c>true</c></returns>
		private bool IsMatchUserDefinedInfo(NumericalUserDefinedInfoItem srcInfo, Sample sample)
		{
			var infos = sample.AdditionalInfomation.UserDefinedInformations.Values;

			bool matched = false;

			bool hasItem = false;
			foreach (var sampleInfo in infos.Values)
			{
				if (sampleInfo is UserDefinedNumericInfo numericInfo &&
					srcInfo.Name == sampleInfo.Item.ItemName)
				{
					hasItem = true;
					// Both bounds are inclusive and a missing bound leaves that side open.
					// Example: Lower 10 and Upper 20 accept 10 and 20 and reject 20.5; with no
					// bounds, any value matches as long as the item exists.
					if (srcInfo.Upper != null && srcInfo.Lower != null)
					{
						matched = (numericInfo.Value <= srcInfo.Upper!.Value) && (numericInfo.Value >= srcInfo.Lower!.Value);
					}
					else if (srcInfo.Upper != null && srcInfo.Lower == null)
					{
						matched = numericInfo.Value <= srcInfo.Upper!.Value;
					}
					else if (srcInfo.Upper == null && srcInfo.Lower != null)
					{
						matched = numericInfo.Value >= srcInfo.Lower!.Value;
					}
					else
					{
						matched = true;
					}
				}
			}

			if (!hasItem)
				return false;

			return matched;
		}

		/// <summary>
		/// 使用者記入情報の文字列型検索条件と一致しているかどうかを求めます。
		/// </summary>
		/// <param name="srcInfo">文字列型検索条件</param>
		/// <param name="sample">サンプル</param>
		/// <returns>一致して居る場合は<c>true</c></returns>
		private bool IsMatchUserDefinedInfo(StringUserDefinedInfoItem srcInfo, Sample sample)
		{
			var infos = sample.AdditionalInfomation.UserDefinedInformations.Values;

			bool matched = false;

			bool hasItem = false;
			foreach (var sampleInfo in infos.Values)
			{
				if (sampleInfo is UserDefinedTextInfo textInfo &&
					srcInfo.Name == sampleInfo.Item.ItemName)
				{
					hasItem = true;

					// Same four rules as for evaluation results, ordinal and case-sensitive, and
					// again the last entry with the matching name decides.
					switch (srcInfo.StringSearchCondition)
					{
						case StringSearchCondition.Contain:
							matched = textInfo.Value.Contains(srcInfo.Value);
							break;

						case StringSearchCondition.NotContain:
							matched = !textInfo.Value.Contains(srcInfo.Value);
							break;

						case StringSearchCondition.Match:
							matched = textInfo.Value == srcInfo.Value;
							break;

						case StringSearchCondition.NotMatch:
							matched = textInfo.Value != srcInfo.Value;
							break;

						default:
							throw new NotSupportedException();
					}
				}
			}
			// A sample without a text entry of this name does not match, even for NotContain or
			// NotMatch.
			if (!hasItem)
				return false;

			return matched;
		}

		/// <summary>
		/// データタグ条件一致するかどうかを確認します.
		/// </summary>
		/// <param name="s">サンプル.</param>
		/// <returns>条件に一致するかどうか.</returns>
		private bool MatchDataTag(Sample s)
		{
			// With no tags selected the tag condition is off.
			if (DataTags.Any() == false)
				return true;

			bool matched;

			var sampleTags = s.DataTags;
			// AND requires every selected tag to be present on the sample; any other condition
			// value is handled as OR, which needs at least one. Example: selected tags P and Q
			// against a sample tagged only P give false for AND and true for OR.
			if (this.DataTagCondition == DataTagSearchCondition.AND)
			{
				matched = true;
				foreach (var item in DataTags)
				{
					matched &= sampleTags.Contains(item);
				}
			}
			else
			{
				matched = false;
				foreach (var item in DataTags)
				{
					matched |= sampleTags.Contains(item);
				}
			}

			return matched;
		}
	}
#nullable restore
}
