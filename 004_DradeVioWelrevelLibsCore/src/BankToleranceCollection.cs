/*
 * Holds the tolerances for several measurement points keyed by GroupTrait, together with one total
 * tolerance for the whole bank, the judge items taken from that total, a warning level, and
 * per-group and total judge flags. Read access goes through the IReadOnlyDictionary members, each
 * of which forwards to the private dictionary. Both DeepCopy overloads make the copy by replaying
 * the current values into a ToleranceSetCollectionBuilder, per bank and per judge item, and
 * calling Build. The filtered overload folds a single remaining bank into GroupTrait.NoTrait.
 * Persistence goes through a versioned DTO, and internal setters change banks, judge items and the
 * total in place.
 */
namespace DradeVio.Welrevel.Libs.Core
{
	using System.Collections.Generic;
	using System.Linq;
	using Newtonsoft.Json;
	using DradeVio.Welrevel.Libs.Infrastructure;
	using DradeVio.Welrevel.Libs.Core.DataBuilder;
	using DradeVio.Welrevel.Libs.Core.DTO;
	using DradeVio.Welrevel.Libs.Core.QC;

	/// <summary>
	/// 複数の測定点の公差を定義するクラスです
	/// </summary>
	public class BankToleranceCollection : IReadOnlyDictionary<GroupTrait, BankTolerance>
	{
		#region Define fields
		/// <summary>
		/// 測定点の公差の集合体です
		/// </summary>
		private Dictionary<GroupTrait, BankTolerance> _bankTolerances;

		/// <summary>
		/// Bank全体に適用する公差
		/// </summary>
		private BankTolerance _totalTolerance;

		/// <summary>
		/// Bank全体で適用するJudgeItemsです
		/// </summary>
		private ListItemCollection _judgeItems;

		/// <summary>
		/// 警告レベル
		/// </summary>
		private int _warningLevel;

		/// <summary>
		/// Bank全体でのJudge可否
		/// </summary>
		private bool _totalIsJudgeable;

		/// <summary>
		/// GroupTrait毎のJudge可否
		/// </summary>
		private Dictionary<GroupTrait, bool> _groupIsJudgeable;


		#endregion

		#region Static Property

		/// <summary>
		/// 空のコレクションを取得する
		/// </summary>
		public static readonly BankToleranceCollection Empty;

		/// <summary>
		/// 静的コンストラクタ
		/// </summary>
		static BankToleranceCollection()
		{    // 静的コンストラクタを使って、Emptyを初期化する
			// One shared instance with no banks, an empty total tolerance, warning level 80, an
			// empty group flag dictionary and the total flag off; because IsTotalJudgeable and
			// IsGroupJudgeable are settable and the dictionary is exposed, a change made through
			// Empty is seen by every user of it.
			Empty = new BankToleranceCollection(
				new Dictionary<GroupTrait, BankTolerance>(),
				new BankTolerance(),
				80,
				new Dictionary<GroupTrait, bool>(),
				false)
			{ };
		}
		#endregion

		#region Constructors
		/// <summary>
		/// internalコンストラクタです
		/// </summary>
		/// <param name="bankTolerances">公差情報</param>
		/// <param name="totalTolerance">Total公差</param>
		/// <param name="warninglevel">警告レベル</param>
		/// <param name="isGroupJudgeable">グループ毎のjudge可否</param>
		/// <param name="isTotalJudgeable">Total judge可否</param>
		internal BankToleranceCollection(
			IDictionary<GroupTrait, BankTolerance> bankTolerances,
			BankTolerance totalTolerance,
			int warninglevel,
			Dictionary<GroupTrait, bool> isGroupJudgeable,
			bool isTotalJudgeable)
		{
			// Both null checks come first because totalTolerance is dereferenced below to read its
			// judge items; each check passes a factory that turns the message into an
			// ArgumentNullException.
			WelrevelAssert.Assert2<System.ArgumentNullException>(bankTolerances != null, $"BankToleranceCollection.ctor() : 総合公差の設定に失敗しました。'{nameof(bankTolerances)}'の指定が不正です。", s => new System.ArgumentNullException(s), $"BankToleranceCollection.ctor() : Sum tolerance setting failed. Specification of '{nameof(bankTolerances)}' is invalid.", "BankToleranceCollection", 25);
			WelrevelAssert.Assert2<System.ArgumentNullException>(totalTolerance != null, $"BankToleranceCollection.ctor() : 公差の設定に失敗しました。'{nameof(totalTolerance)}'の指定が不正です。", s => new System.ArgumentNullException(s), $"BankToleranceCollection.ctor() : Sum tolerance setting failed. Specification of '{nameof(bankTolerances)}' is invalid.", "BankToleranceCollection", 30);
			// The dictionary is copied, so later adds or removes on the caller's dictionary do not
			// reach this instance; the BankTolerance objects inside are the same references.
			this._bankTolerances = new Dictionary<GroupTrait, BankTolerance>(bankTolerances);
			this._totalTolerance = totalTolerance;
			// Judge items are taken from the total tolerance at construction; the copy methods
			// index every bank's Tolerances with each of these items, so each item must be a key
			// there.
			this._judgeItems = new ListItemCollection(totalTolerance.GetJudgeItems);
			this._warningLevel = warninglevel;
			// The group judge dictionary is kept by reference and is neither copied nor
			// null-checked; SetBankTolerance writes into this same object.
			this.IsGroupJudgeable = isGroupJudgeable;
			this.IsTotalJudgeable = isTotalJudgeable;
		}
		#endregion

		#region Property

		/// <summary>
		/// Bank全体に適用する公差を取得する
		/// </summary>
		public BankTolerance TotalTolerance
		{
			get { return this._totalTolerance; }
		}

		/// <summary>
		/// 指定した測定点に適用する公差を取得します
		/// </summary>
		public BankTolerance this[GroupTrait key] => ((IReadOnlyDictionary<GroupTrait, BankTolerance>)this._bankTolerances)[key];

		/// <summary>
		/// 測定点の一覧を取得します
		/// </summary>
		public IEnumerable<GroupTrait> Keys => ((IReadOnlyDictionary<GroupTrait, BankTolerance>)this._bankTolerances).Keys;

		/// <summary>
		/// 公差の一覧を取得します
		/// </summary>
		public IEnumerable<BankTolerance> Values => ((IReadOnlyDictionary<GroupTrait, BankTolerance>)this._bankTolerances).Values;

		/// <summary>
		/// 測定点の数を取得します
		/// </summary>
		public int Count => ((IReadOnlyCollection<KeyValuePair<GroupTrait, BankTolerance>>)this._bankTolerances).Count;

		/// <summary>
		/// 警告レベルを取得する
		/// </summary>
		public int WarningLevel
		{
			get
			{
				return this._warningLevel;
			}
		}

		/// <summary>
		/// Bank全体でJudge可否を取得する
		/// </summary>
		public bool IsTotalJudgeable { get => _totalIsJudgeable; set => _totalIsJudgeable = value; }

		/// <summary>
		/// GroupTrait毎Judge可否を取得する
		/// </summary>
		public Dictionary<GroupTrait, bool> IsGroupJudgeable { get => _groupIsJudgeable; set => _groupIsJudgeable = value; }

		/// <summary>
		/// Replaced as a whole by UpdateJudgeItems; this is the list the copy methods walk for each
		/// bank.
		/// </summary>
		public ListItemCollection JudgeItems => this._judgeItems;

		/// <summary>
		/// UserEquationの更新
		/// </summary>
		/// <param name="userEquation">ユーザ定義イクエーション</param>
		public void UpdateUserEquation(UserEquation userEquation)
		{
			// Each bank's tolerance is updated first, then the total tolerance.
			foreach (var kv in _bankTolerances)
			{
				kv.Value.UpdateUserEquation(userEquation);
			}

			this._totalTolerance.UpdateUserEquation(userEquation);
		}

		/// <summary>
		/// UserIlluminantの更新
		/// </summary>
		/// <param name="userIlluminantCollection">ユーザ定義光源</param>
		public void UpdateUserIlluminant(UserIlluminantCollection userIlluminantCollection)
		{
			// 判定項目の更新
			this.JudgeItems.UpdateUserIlluminant(userIlluminantCollection);

			// バンク設定の更新
			foreach (var kv in _bankTolerances)
			{
				// Judge items, then every bank, then the total are updated in that order with the
				// same illuminant collection.
				kv.Value.UpdateUserIlluminant(userIlluminantCollection);
			}

			// Total設定の更新
			this._totalTolerance.UpdateUserIlluminant(userIlluminantCollection);
		}

		#endregion

		#region Public API
		/// <summary>
		/// BankToleranceCollectionのディープコピーを行います。
		/// </summary>
		/// <returns>ディープコピーされたBankToleranceCollection</returns>
		public BankToleranceCollection DeepCopy()
		{
			// Builds a fresh collection from the values CreateBuilder replays, covering every
			// bank, the total, the warning level and both sets of judge flags.
			return this.CreateBuilder().Build();
		}

		/// <summary>
		/// 指定したBankだけを対象に、BankToleranceCollectionのディープコピーを行います。
		/// </summary>
		/// <param name="expectBank">ディープコピー対象のBank</param>
		/// <returns>指定したBankだけをディープコピーしたBankToleranceCollection</returns>
		public BankToleranceCollection DeepCopy(IEnumerable<GroupTrait> expectBank)
		{
			// Keeps only the banks named in expectBank, but copies the warning level, the total
			// tolerance and the full set of group judge flags, including the flags of banks that
			// are left out.
			ToleranceSetCollectionBuilder builder = new ToleranceSetCollectionBuilder();
			List<GroupTrait> copyGroups = new List<GroupTrait>();
			Dictionary<GroupTrait, bool> tmpjudgeable = new Dictionary<GroupTrait, bool>();        // Judge判定可否を格納するディクショナリ

			// Judge判定可否の対象の取り込み
			foreach (var kvp in this.IsGroupJudgeable)
			{
				// Add cannot hit a duplicate here because the source is itself a dictionary; the
				// NoTrait entry added further down goes into this same dictionary object after it
				// has been handed to the builder.
				tmpjudgeable.Add(kvp.Key, kvp.Value);
			}
			builder.SetGroupJudgeable(tmpjudgeable);

			// TotalJudgeステータスをコピーする
			builder.SetTotalJudgeable(this.IsTotalJudgeable);

			// WarningLevelをコピーする
			builder.SetWarningLevel(this._warningLevel);

			// Selection follows this collection's order and ignores names in expectBank that are
			// not banks here. Example: banks A, B, C with expectBank B, X give copyGroups [B],
			// which takes the single-bank branch.
			foreach (var kvp in this._bankTolerances)
			{
				if (expectBank.Contains(kvp.Key))
				{
					copyGroups.Add(kvp.Key);
				}
			}

			// Exactly one kept bank is rebuilt under GroupTrait.NoTrait; zero kept banks fall to
			// the else branch, which then adds no bank at all and leaves only the total.
			if (copyGroups.Count == 1) // Bankが1つの場合は、NoTraitでTolernaceBuilderをやり直し
			{
				if (this._judgeItems.Items.Count == 0)
				{
					// With no judge items, an empty tolerance entry is still registered so that
					// the bank exists in the copy.
					builder.ToleranceFor(copyGroups[0]);
				}

				foreach (var js in this._judgeItems.Items)
				{
					// Values are read from the bank's original key and written under NoTrait, one
					// judge item at a time.
					CopyToleranceValuesToBuilderForSingleBank(builder, copyGroups[0], js);
				}

				// The NoTrait flag is filled only if none exists and the kept bank has a flag of
				// its own, and it copies that value. Example: with flags A true and B false,
				// keeping B adds NoTrait false; an existing NoTrait entry is left unchanged.
				if (!tmpjudgeable.ContainsKey(GroupTrait.NoTrait))
				{
					if (tmpjudgeable.TryGetValue(copyGroups[0], out bool llj))     // 今の唯一無二のBankが判定するかどうかを確認する
					{
						tmpjudgeable.Add(GroupTrait.NoTrait, llj);        // Bankが1つになるので、それの公差設定なので、NoTraitのキーに登録する
					}
				}
			}
			else
			{
				// Two or more kept banks keep their own keys and are copied exactly as
				// CreateBuilder does, but only for the selected groups.
				foreach (var kvp in copyGroups)
				{
					if (this._judgeItems.Items.Count == 0)
					{
						builder.ToleranceFor(kvp);
					}

					foreach (var i in this._judgeItems.Items)
					{
						this.CopyToleranceValuesToBuilder(builder, kvp, i);
					}
				}
			}

			// The total tolerance is copied in full whichever banks were selected.
			this.CopyToTotalToleranceValuesToToleranceBulder(builder.ToleranceForTotal());

			return builder.Build();
		}

		/// <summary>
		/// BankToleranceを更新する
		/// </summary>
		/// <param name="trait">更新するTrait</param>
		/// <param name="tolerance">更新する公差</param>
		/// <param name="isjudgeable">更新するjudge可否</param>
		internal void SetBankTolerance(GroupTrait trait, BankTolerance tolerance, bool isjudgeable)
		{
			// Only an existing bank is replaced; an unknown trait changes neither tolerance nor
			// flag. The new tolerance is stored by reference, and the indexer on the flag
			// dictionary adds the flag if the bank had none or overwrites it.
			if (this._bankTolerances.ContainsKey(trait))
			{
				this._bankTolerances[trait] = tolerance;
				this.IsGroupJudgeable[trait] = isjudgeable;
			}
		}

		/// <summary>
		/// 警告レベルをセットする
		/// </summary>
		/// <param name="warningLevel">警告レベル</param>
		internal void SetWarningLevel(int warningLevel)
		{
			this._warningLevel = warningLevel;
		}

		/// <summary>
		/// JudgeItemsの更新をする
		/// </summary>
		/// <param name="items">ListItemCollection</param>
		internal void UpdateJudgeItems(ListItemCollection items)
		{
			// Stored by reference; from then on DeepCopy and CreateBuilder walk this list for
			// every bank.
			this._judgeItems = items;
		}

		/// <summary>
		/// 総合公差の更新
		/// </summary>
		internal void UpdateTotalTolerance(BankTolerance tol)
		{
			// Only the total is replaced; JudgeItems keeps whatever it held, since it is set at
			// construction or by UpdateJudgeItems.
			this._totalTolerance = tol;
		}
		#endregion

		#region Private method

		/// <summary>
		/// ToleranceSetCollectionBuilderを生成します
		/// </summary>
		/// <returns>ToleranceSetCollectionBuilder</returns>
		private ToleranceSetCollectionBuilder CreateBuilder()
		{
			// Replays every field of this instance into a new builder and returns it before Build
			// is called, so the caller decides when the new collection is made.
			ToleranceSetCollectionBuilder builder = new ToleranceSetCollectionBuilder();
			Dictionary<GroupTrait, bool> joudgeable = new Dictionary<GroupTrait, bool>();        // Judge判定可否を格納するディクショナリ

			// The flags go into a new dictionary so the builder does not hold this instance's own
			// flag object.
			foreach (var kvp in this.IsGroupJudgeable)
			{
				joudgeable.Add(kvp.Key, kvp.Value);
			}
			builder.SetGroupJudgeable(joudgeable);

			// TotalJudgeステータスをコピーする
			builder.SetTotalJudgeable(this.IsTotalJudgeable);

			// WarningLevelをコピーする
			builder.SetWarningLevel(this._warningLevel);

			// Bank公差情報の準備
			foreach (var kvp in this._bankTolerances)
			{
				// Example: with 2 banks and 3 judge items, CopyToleranceValuesToBuilder runs 6
				// times; with 0 judge items, each bank gets one empty entry instead.
				if (this._judgeItems.Items.Count == 0)
				{
					// 判定項目が0個だった場合は、空のTolerance情報を付加して登録する
					builder.ToleranceFor(kvp.Key);
				}
				// 取れる判定項目からコピーする
				foreach (var i in this.JudgeItems.Items)
				{
					CopyToleranceValuesToBuilder(builder, kvp.Key, i);    // builderにコピーする
				}
			}

			// ToleranceForTotal returns the builder for the total set, which is filled from this
			// instance's total tolerance.
			this.CopyToTotalToleranceValuesToToleranceBulder(builder.ToleranceForTotal());

			return builder;
		}

		/// <summary>
		/// 公差をbuilderにコピーする
		/// </summary>
		/// <param name="builder">コピー先のbuilder</param>
		/// <param name="groupTrait">測定点</param>
		/// <param name="listItem">リストアイテム</param>
		private void CopyToleranceValuesToBuilder(ToleranceSetCollectionBuilder builder, GroupTrait groupTrait, IListItem listItem)
		{
			// The group's set receives a deep clone of the judge item, while the source tolerance
			// is looked up with the original item. The builder type that Add returns decides which
			// tolerance type the source is cast to, so a source of another type makes the cast
			// throw.
			IToleranceBuilder tb = builder.ToleranceFor(groupTrait).Add(listItem.DeepClone());
			switch (tb)
			{                                                   // 判定項目毎の公差を書き込む  NormToleranceBuilder, UpperLowerToleranceBuilderなど
				case NormToleranceBuilder nb:
					NormTolerance nt = (NormTolerance)this._bankTolerances[groupTrait].Tolerances[listItem];   // 判定項目 [listItem] の公差
					nb.Distance.Value = nt.Distance.Value;
					nb.Distance.Enabled = nt.Distance.Enabled;
					nb.Warning.Value = nt.Warning.Value;
					nb.Warning.Enabled = nt.Warning.Enabled;
					break;

				case UpperLowerToleranceBuilder ub:
					UpperLowerTolerance ult = (UpperLowerTolerance)this._bankTolerances[groupTrait].Tolerances[listItem];   // 判定項目 [listItem] の公差
					ub.Upper.Value = ult.Upper.Value;
					ub.Upper.Enabled = ult.Upper.Enabled;
					ub.Lower.Value = ult.Lower.Value;
					ub.Lower.Enabled = ult.Lower.Enabled;
					ub.Warning.Value = ult.Warning.Value;
					ub.Warning.Enabled = ult.Warning.Enabled;
					break;

				case EllipseToleranceBuilder eb:
					EllipseTolerance et = (EllipseTolerance)this._bankTolerances[groupTrait].Tolerances[listItem];   // 判定項目 [listItem] の公差
					// The ellipse is copied field by field into the builder's own AxisLength
					// object rather than assigned.
					CopyEllipseValues(et.EllipseItem, eb.AxisLength);
					eb.Warning.Value = et.Warning.Value;
					eb.Warning.Enabled = et.Warning.Enabled;
					break;

				// A null tolerance carries no values, so only the item added above remains.
				case NullToleranceBuilder _:
					break;

				default:
					// An unknown builder type is reported through the assert and leaves the added
					// item without values.
					WelrevelAssert.Assert(false, "I know not tolerance item.", "BankToleranceCollection", 242);
					break;
			}
		}

		/// <summary>
		/// Copies the ellipse values field by field into the builder's own ellipse object.
		/// </summary>
		private static void CopyEllipseValues(IToleranceEllipseItem source, ToleranceEllipseItem target)
		{
			// Sets the three axis lengths, the three center coordinates, the three angles and both
			// flags; target must already exist, since its properties are set directly.
			target.AxisL = source.AxisL;
			target.AxisA = source.AxisA;
			target.AxisB = source.AxisB;
			target.CenterPositionL = source.CenterPositionL;
			target.CenterPositionA = source.CenterPositionA;
			target.CenterPositionB = source.CenterPositionB;
			target.AngleOfLaFromA = source.AngleOfLaFromA;
			target.AngleOfLbFromB = source.AngleOfLbFromB;
			target.AngleOfAbFromA = source.AngleOfAbFromA;
			target.Enabled = source.Enabled;
			target.CanEdit = source.CanEdit;
		}

		/// <summary>
		/// 公差をbuilderにコピーする（Bankが1つの時）
		/// </summary>
		/// <param name="builder">コピー先のbuilder</param>
		/// <param name="groupTrait">測定点</param>
		/// <param name="listItem">リストアイテム</param>
		private void CopyToleranceValuesToBuilderForSingleBank(ToleranceSetCollectionBuilder builder, GroupTrait groupTrait, IListItem listItem)
		{
			// Same copy as CopyToleranceValuesToBuilder, except that the values land in the
			// NoTrait set while still being read from the original groupTrait; the lookup and
			// casts follow the same rules.
			IToleranceBuilder tb = builder.ToleranceFor(GroupTrait.NoTrait).Add(listItem.DeepClone());
			switch (tb)
			{                                                   // 判定項目毎の公差を書き込む  NormToleranceBuilder, UpperLowerToleranceBuilderなど
				case NormToleranceBuilder nb:
					NormTolerance nt = (NormTolerance)this._bankTolerances[groupTrait].Tolerances[listItem];   // 判定項目 [listItem] の公差
					nb.Distance.Value = nt.Distance.Value;
					nb.Distance.Enabled = nt.Distance.Enabled;
					nb.Warning.Value = nt.Warning.Value;
					nb.Warning.Enabled = nt.Warning.Enabled;
					break;

				case EllipseToleranceBuilder eb:
					EllipseTolerance et = (EllipseTolerance)this._bankTolerances[groupTrait].Tolerances[listItem];   // 判定項目 [listItem] の公差
					// As in the multi-group path, ellipse values are copied into the builder's own
					// object, so the copy does not share the ellipse with the source.
					CopyEllipseValues(et.EllipseItem, eb.AxisLength);
					eb.Warning.Value = et.Warning.Value;
					eb.Warning.Enabled = et.Warning.Enabled;
					break;

				case UpperLowerToleranceBuilder ub:
					UpperLowerTolerance ult = (UpperLowerTolerance)this._bankTolerances[groupTrait].Tolerances[listItem];   // 判定項目 [listItem] の公差
					ub.Upper.Value = ult.Upper.Value;
					ub.Upper.Enabled = ult.Upper.Enabled;
					ub.Lower.Value = ult.Lower.Value;
					ub.Lower.Enabled = ult.Lower.Enabled;
					ub.Warning.Value = ult.Warning.Value;
					ub.Warning.Enabled = ult.Warning.Enabled;
					break;

				case NullToleranceBuilder _:
					break;

				default:
					WelrevelAssert.Assert(false, "I know not tolerance item.", "BankToleranceCollection", 280);
					break;
			}
		}

		/// <summary>
		/// 総合公差をTotalToleranceBuilderにコピーする
		/// </summary>
		/// <param name="builder">ToleranceSetBulderで構築した総合公差ビルダー</param>
		private void CopyToTotalToleranceValuesToToleranceBulder(ToleranceSetBuilder builder)
		{
			// Here the switch is on the source tolerance type, and each builder returned by Add is
			// cast to the matching builder type; the judge item is added without being cloned.
			foreach (var kvp in this._totalTolerance.Tolerances)
			{
				// 判定項目、公差情報の取得
				IListItem li = kvp.Key;
				ITolerance itol = kvp.Value;

				switch (itol)
				{
					case NullTolerance _:
						// A null tolerance only registers the judge item.
						builder.Add(li);
						break;

					case NormTolerance nt:
						NormToleranceBuilder nb = (NormToleranceBuilder)builder.Add(li);    // 判定項目を足しながらTolBuilderを返却する
						nb.Distance.Enabled = nt.Distance.Enabled;                       // TOLを作っていく (distance)
						nb.Distance.Value = nt.Distance.Value;                                      //                     (distanceの値)
						break;

					case EllipseTolerance et:
						EllipseToleranceBuilder eb = (EllipseToleranceBuilder)builder.Add(li);  // 判定項目を足しながらTolBuilderを返却する
						eb.AxisLength = (ToleranceEllipseItem)et.EllipseItem;
						break;

					case UpperLowerTolerance uld:
						UpperLowerToleranceBuilder ub = (UpperLowerToleranceBuilder)builder.Add(li);    // 判定項目を足しながらTolBuilderを返却する
						ub.Upper.Enabled = uld.Upper.Enabled;                                        // TOLを作っていく (upper)
						ub.Upper.Value = uld.Upper.Value;                                                       //                 (upperの値)
						ub.Lower.Enabled = uld.Lower.Enabled;                                        //                 (lower)
						ub.Lower.Value = uld.Lower.Value;                                                       //                 (lowerの値)
						break;

					default:
						// Unknown tolerance kinds are reported through the assert and skipped, so
						// their item is not added.
						WelrevelAssert.Assert(false, string.Format("BankToleranceCollection.CopyToTotalToleranceValuesToToleranceBulder() : I know not tolerance item."), "BankToleranceCollection", 317);
						break;
				}
			}
		}
		#endregion

		#region DTO conversions

		/// <summary>
		/// DTOからクラス情報を生成します
		/// </summary>
		/// <param name="dto">DTO(IBankToleranceCollectionDTO)</param>
		/// <returns>DTOから生成したBankToleranceCollection</returns>
		public static BankToleranceCollection FromDTO(IBankToleranceCollectionDTO dto)
		{
			// A missing DTO is treated as unreadable data rather than as an empty collection.
			if (dto == null)
			{
				throw new InvalidReadDataApplicationException($"BankToleranceCollection.FromDTO read failuer!", "");
			}

			// Only version 1 is understood; any other version ends in NotSupportedException.
			if (dto.Version == 1)
			{
				return FromDTO_V1(dto as BankToleranceCollectionDTO_V1);
			}

			throw new System.NotSupportedException();
		}

		/// <summary>
		/// DTOからクラス情報を生成します
		/// </summary>
		/// <param name="dto">DTO(BankToleranceCollectionDTO_V1)</param>
		/// <returns>DTOから生成したBankToleranceCollection</returns>
		private static BankToleranceCollection FromDTO_V1(BankToleranceCollectionDTO_V1 dto)
		{
			// Load bank tolerance
			Dictionary<GroupTrait, BankTolerance> dictionary = new Dictionary<GroupTrait, BankTolerance>();
			Dictionary<GroupTrait, bool> dicts = new Dictionary<GroupTrait, bool>{ };
			// Keys and values are parallel lists matched by position, so each key needs a value at
			// the same index; a repeated key makes Dictionary.Add throw ArgumentException.
			for (int index = 0; index < dto.SpectrumItemsKey.Count; ++index)
			{
				var groupTrait = GroupTrait.FromDTO(dto.SpectrumItemsKey[index]);
				BankTolerance bankTolerance = BankTolerance.FromDTO(dto.SpectrumItemsValue[index]);
				dictionary.Add(groupTrait, bankTolerance);
			}

			// The judge flags use the same parallel-list layout, and a flag key need not be one of
			// the bank keys.
			for (int index = 0; index < dto.IsGroupJudgeableKeys.Count(); ++index)
			{
				var groupTrait = GroupTrait.FromDTO(dto.IsGroupJudgeableKeys[index]);
				dicts.Add(groupTrait, dto.IsGroupJudgeableValues[index]);
			}

			BankTolerance totalTolerance = BankTolerance.FromDTO(dto.TotalItem);

			// Going through the constructor applies its null checks and derives JudgeItems from
			// the loaded total tolerance, so judge items are not read from the DTO.
			return new BankToleranceCollection(dictionary, totalTolerance, dto.WarningLevel, dicts, dto.IsTotalJudgeable);
		}

		/// <summary>
		/// DTOを生成します
		/// </summary>
		/// <returns>DTO</returns>
		public IBankToleranceCollectionDTO ToDTO()
		{
			// The bank and flag dictionaries are handed over as they are, only the total tolerance
			// is converted here, and the result is always a version 1 DTO.
			return new BankToleranceCollectionDTO_V1(this._bankTolerances, this._totalTolerance.ToDTO(), this.WarningLevel, this.IsGroupJudgeable, this.IsTotalJudgeable);
		}
		#endregion

		/// <summary>
		/// 指定した測定点の公差が存在するかを取得します
		/// </summary>
		public bool ContainsKey(GroupTrait key)
		{
			return ((IReadOnlyDictionary<GroupTrait, BankTolerance>)this._bankTolerances).ContainsKey(key);
		}

		/// <summary>
		/// このコレクションのEnumeratorを返します
		/// </summary>
		public IEnumerator<KeyValuePair<GroupTrait, BankTolerance>> GetEnumerator()
		{
			// Enumeration order is that of the private dictionary.
			return ((IEnumerable<KeyValuePair<GroupTrait, BankTolerance>>)this._bankTolerances).GetEnumerator();
		}

		/// <summary>
		/// 指定した測定点の公差を取得します。
		/// </summary>
		/// <param name="key">測定点</param>
		/// <param name="value">公差SpectrumTolerance</param>
		/// <returns>取得できた場合にはtrue</returns>
		public bool TryGetValue(GroupTrait key, out BankTolerance value)
		{
			return ((IReadOnlyDictionary<GroupTrait, BankTolerance>)this._bankTolerances).TryGetValue(key, out value);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<KeyValuePair<GroupTrait, BankTolerance>>)this._bankTolerances).GetEnumerator();
		}


		/// <summary>
		/// 引数で指定されるInstanceが自身と同じ値を持つかどうか
		/// </summary>
		/// <param name="other">対象Instance</param>
		/// <returns>結果</returns>
		public bool IsSame(BankToleranceCollection other)
		{
			// other must not be null. The checks run in order, so two collections whose totals are
			// both null count as equal without their banks being looked at, and the same holds
			// when both bank dictionaries are null. WarningLevel, IsTotalJudgeable and JudgeItems
			// are not compared.
			if (this.TotalTolerance == null && other.TotalTolerance == null)
			{
				return true;
			}
			if (this._bankTolerances == null && other._bankTolerances == null)
			{
				return true;
			}
			if (this.TotalTolerance == null || other.TotalTolerance == null)
			{
				return false;
			}
			// Equal counts, together with every key here being found in other below, mean both
			// sides hold the same set of bank keys.
			if (this._bankTolerances == null || other._bankTolerances == null || this._bankTolerances.Count != other._bankTolerances.Count)
			{
				return false;
			}
			if (!this.TotalTolerance.IsSame(other.TotalTolerance))
			{
				return false;
			}
			foreach (var bankTol in this._bankTolerances.Keys)
			{
				if (!this._bankTolerances.ContainsKey(bankTol) || !other._bankTolerances.ContainsKey(bankTol))
				{
					return false;
				}
				if (!(this._bankTolerances[bankTol]).IsSame(other._bankTolerances[bankTol]))
				{
					return false;
				}
			}


			// Groupトレイトの個別判定項目有無判定
			foreach (var kv in this.IsGroupJudgeable)
			{
				if (!other.IsGroupJudgeable.ContainsKey(kv.Key))
				{
					return false;
				}
				if (other.IsGroupJudgeable[kv.Key] != kv.Value)
				{
					return false;
				}
			}

			// 総合公差の判定項目有無判定は、内部構造をチェックしていないので、書いていない。
			return true;
		}

		/// <summary>
		/// テスト用にJSON文字列へシリアライズします
		/// </summary>
		/// <returns>JSON文字列</returns>
		public string SerializeForTest()
		{
			// Goes through ToDTO, so the JSON reflects the version 1 DTO rather than this object's
			// fields directly.
			IBankToleranceCollectionDTO dto = this.ToDTO();
			return new JsonSerializer<IBankToleranceCollectionDTO>().Serialize(dto);
		}
	}
}
