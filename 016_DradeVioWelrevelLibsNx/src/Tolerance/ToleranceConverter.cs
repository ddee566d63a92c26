/*
 * Converts tolerance settings between the model (a BankToleranceCollection built by
 * ToleranceSetCollectionBuilder) and the editable grid rows shown in the GUI (an
 * EditingToleranceSet of bank rows plus an optional total row). ConvertModelToView turns each bank
 * and the total into a row: first a title cell holding the judge checkbox, then one editor cell
 * per tolerance. ConvertViewToModel reads the rows back. It first copies shared tolerances from
 * representative banks into the matching cells of related banks, then feeds each editor cell into
 * a builder for its group. UpdateEditingToleranceSet rebuilds the model for a new list of display
 * items and converts it straight back to rows. All state is static and read-only, and the static
 * constructor sets it once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
	/// <summary>
	/// 図面の公差とGui上の表示値の相互変換クラス
	/// </summary>
	public class ToleranceConverter
	{
		/// <summary>
		/// Localized header text for the total row, looked up once in the static constructor.
		/// </summary>
		private static readonly string _editingTotalToleranceHeaderString;
		/// <summary>
		/// Localized column header text passed to every title cell this class creates.
		/// </summary>
		private static readonly string _titleColumnHeaderString;

		/// <summary>
		/// The four groups whose rows get representative-bank cells; their shared values are pushed
		/// to related banks before the view is converted.
		/// </summary>
		private static readonly List<Core.GroupTrait> _representativeGroupTrait;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private ToleranceConverter()
		{
			// nop
		}

		/// <summary>
		/// 公差値のViewModelをModelに変換するメソッド
		/// </summary>
		/// <param name="editingToleranceSet">公差値のViewModel</param>
		/// <param name="warninglevel">警告判定基準値</param>
		/// <param name="toleranceAttachedItemTable">公差追加情報</param>
		/// <returns></returns>
		public static BankToleranceCollection ConvertViewToModel(EditingToleranceSet editingToleranceSet, int warninglevel, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable = null)
		{
			// Collects one builder per group plus the total; Build at the end produces the model,
			// so every setter below must run before it.
			ToleranceSetCollectionBuilder toleranceBuilder = new();

			// Judge flag per group, read from each row's title checkbox; Dictionary.Add throws
			// ArgumentException if two rows carry the same group.
			Dictionary<GroupTrait, bool> groupJudge = new();
			// Only representative rows are searched for shared-tolerance cells. Their values are
			// pushed into related banks here, before any row is read, because
			// SetBankToleranceBuilder later reads a shared cell through its InnerVM.
			var bankTolerances = editingToleranceSet.Items.OfType<EditingBankTolerance>().Where(e => _representativeGroupTrait.Contains(e.GroupTrait));
			if (bankTolerances != null)
			{
				foreach (var tolerance in bankTolerances)
				{
					var otherBankVms = tolerance.Cells.OfType<SameToleranceAsOtherBankEditorViewModel>();

					SetRepresentativeBankToleranceToOtherBank(tolerance.GroupTrait, editingToleranceSet, otherBankVms);
				}
			}

			// Stays null when the set has no total row; that case is filled in after the loop.
			EditingTotalTolerance totalTolerance = null;
			foreach (var item in editingToleranceSet.Items)
			{
				if(item is EditingBankTolerance)
				{
					EditingBankTolerance spectrumTolerance = item as EditingBankTolerance;

					var toleranceSetBuilder = toleranceBuilder.ToleranceFor(spectrumTolerance.GroupTrait);
					AddToleranceBuildersToToleranceSetBulder(spectrumTolerance, toleranceSetBuilder, warninglevel);
					// Cells[0] is the title cell because both cell builders below put the header
					// first.
					var titleVM = item.Cells[0] as ToleranceTitleViewModel;
					groupJudge.Add(spectrumTolerance.GroupTrait, titleVM.IsChecked.Value);
				}
				else
				{
					var editingTotalTolerance = item as EditingTotalTolerance;
					if(editingTotalTolerance != null)
					{
						totalTolerance = editingTotalTolerance;
						toleranceBuilder.SetTotalJudgeable((totalTolerance.Cells[0] as ToleranceTitleViewModel).IsChecked.Value);
					}
					else
					{
						// Rows are expected to be only bank rows or the total row.
						WelrevelAssert.Assert(false, "Never come here");
					}
				}
			}

			// ConvertModelToView leaves out the total row when every total tolerance is
			// NullTolerance. Here it is rebuilt with one null cell per display list item, so the
			// model always gets a total part.
			if(totalTolerance == null)
			{
				totalTolerance = CreateEditingTotalToleranceAllNullToleranceEditorViewModels(editingToleranceSet, toleranceAttachedItemTable);
			}
			AddToleranceBuildersToToleranceSetBulder(totalTolerance, toleranceBuilder.ToleranceForTotal(), warninglevel);

			// The raw percentage is stored on the collection, while each tolerance gets it as a
			// fraction in SetBankToleranceBuilder.
			toleranceBuilder.SetWarningLevel(warninglevel);
			toleranceBuilder.SetGroupJudgeable(groupJudge);

			return toleranceBuilder.Build();
		}
		/// <summary>
		/// For each shared cell of one representative row, scans every bank row and lets the
		/// overload below copy that cell's inner view model into matching cells.
		/// </summary>
		private static void SetRepresentativeBankToleranceToOtherBank(Core.GroupTrait representativeGroupTrait, EditingToleranceSet editingToleranceSet, IEnumerable<SameToleranceAsOtherBankEditorViewModel> vmList)
		{
			foreach (var otherSideVM in vmList)
			{
				foreach (var item in editingToleranceSet.Items)
				{
					EditingBankTolerance spectrumTolerance = item as EditingBankTolerance;
					if (spectrumTolerance != null)
						SetRepresentativeBankToleranceToOtherBank(representativeGroupTrait, otherSideVM, spectrumTolerance);
				}
			}
		}

		/// <summary>
		/// Sets InnerVM on each shared-tolerance cell in the row whose list item compares equal
		/// (CompareTo returns 0) to repVM's, provided the row is in the representative's family.
		/// That row's cell then reads its value through the representative's inner view model.
		/// </summary>
		private static void SetRepresentativeBankToleranceToOtherBank(Core.GroupTrait representativeGroupTrait, SameToleranceAsOtherBankEditorViewModel repVM, EditingBankTolerance item)
		{
			foreach (var cell in item.Cells)
			{
				// The family check depends only on the row, so a row outside the family has all
				// its cells skipped and keeps its own InnerVM.
				if (IsSameGroup(representativeGroupTrait, item.GroupTrait) == false)
					continue;

				if (cell is SameToleranceAsOtherBankEditorViewModel otherBankVm && repVM.ListItem.CompareTo(otherBankVm.ListItem) == 0)
				{
					otherBankVm.InnerVM = repVM.InnerVM;
				}
			}
		}
		/// <summary>
		/// Decides which bank rows take values from a representative. The m15as Left representative
		/// covers the six Left geometries (m15as, 15as, 25as, 45as, 75as, 110as), and the m15as
		/// Right one covers the six Right geometries. For example, Geo_45_m15as_Left against
		/// Geo_45_75as_Right gives false.
		/// </summary>
		private static bool IsSameGroup(Core.GroupTrait representativeGroupTrait, Core.GroupTrait otherBankGroupTrait)
		{
			if (representativeGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_m15as_Left)))
			{
				if (otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_m15as_Left)) ||
					otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_15as_Left)) ||
					otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_25as_Left)) ||
					otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_45as_Left)) ||
					otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_75as_Left)) ||
					otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_110as_Left)))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else if (representativeGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_m15as_Right)))
			{
				if (otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_m15as_Right)) ||
					otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_15as_Right)) ||
					otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_25as_Right)) ||
					otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_45as_Right)) ||
					otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_75as_Right)) ||
					otherBankGroupTrait.Equals(new Core.GroupTrait(Geometry.Geo_45_110as_Right)))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else //代表バンク以外
			{
				// Any other representative, including the DP and ma25 groups, matches every bank
				// row.
				return true;
			}
		}
		/// <summary>
		/// 表示リストをもとに分光・総合の公差値のEditingSpectrumToleranceSetを更新するメソッド
		/// </summary>
		/// <param name="source">EditingToleranceSet</param>
		/// <param name="listItems">表示リスト</param>
		/// <param name="warningLvel">警告判定基準値</param>
		/// <param name="toleranceAttachedItemTable">公差追加情報</param>
		/// <returns>生成したEditingSpectrumToleranceSet</returns>
		public static EditingToleranceSet UpdateEditingToleranceSet(EditingToleranceSet source, IEnumerable<IListItem> listItems, int warningLvel, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
		{
			// Unlike ConvertViewToModel, nothing is propagated between banks here and no
			// per-tolerance warning is set; values come only from cells that match the new list
			// items.
			ToleranceSetCollectionBuilder toleranceBuilder = new();
			// Starts empty so that a null source, or a source without a total row, still yields a
			// total with one builder per list item.
			ReadOnlyObservableCollection<IToleranceCellViewModel> totalList = new(new ObservableCollection<IToleranceCellViewModel>());
			Dictionary<GroupTrait, bool> groupJudge = new();
			if (source != null)
			{
				foreach (var item in source.Items)
				{
					EditingBankTolerance listRow = item as EditingBankTolerance;
					if(listRow != null)
					{
						// Every item in listItems gets a builder for this group, whether or not
						// the row already had a cell for it.
						CreateAndAddToleranceBuildersToToleranceSetBulder(listItems, listRow.Cells, toleranceBuilder.ToleranceFor(listRow.GroupTrait));
						var titleVM = item.Cells[0] as ToleranceTitleViewModel;
						groupJudge.Add(listRow.GroupTrait, titleVM.IsChecked.Value);
					}
					else
					{
						EditingTotalTolerance editingTotalTolerance = item as EditingTotalTolerance;
						if(editingTotalTolerance != null)
						{
							totalList = editingTotalTolerance.Cells;
							toleranceBuilder.SetTotalJudgeable((totalList[0] as ToleranceTitleViewModel).IsChecked.Value);
						}
					}
				}
			}
			// Runs even when source is null, so the result always has total builders for the given
			// list items.
			CreateAndAddToleranceBuildersToToleranceSetBulder(listItems, totalList, toleranceBuilder.ToleranceForTotal());

			toleranceBuilder.SetWarningLevel(warningLvel);
			toleranceBuilder.SetGroupJudgeable(groupJudge);

			// Round trip through the model: the returned rows are new view models made by the
			// factory, not the source's cells.
			return ConvertModelToView(toleranceBuilder.Build(), toleranceAttachedItemTable);
		}

		/// <summary>
		/// NullToleranceのみを持った公差値ビューを生成するメソッド
		/// </summary>
		/// <returns></returns>
		private static EditingTotalTolerance CreateEditingTotalToleranceAllNullToleranceEditorViewModels(EditingToleranceSet editingToleranceSet, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
		{
			// Used when a view set has no total row; the new row has no title cell, so it adds
			// only null tolerances.
			return new EditingTotalTolerance(CreateNullToleranceEditorViewModels(editingToleranceSet, toleranceAttachedItemTable));
		}


		/// <summary>
		/// 表示リスト項目ごとにNullToleranceの編集ビューモデルを生成するメソッド
		/// </summary>
		private static IEnumerable<IToleranceCellViewModel> CreateNullToleranceEditorViewModels(EditingToleranceSet editingToleranceSet, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
		{
			// One NullTolerance cell per display list item, created lazily as the sequence is
			// enumerated.
			foreach (var listItem in editingToleranceSet.DisplayToleranceListItems)
			{
				yield return (new ToleranceEditorViewModelFactory(listItem, NullTolerance.TheInstance)).Create(toleranceAttachedItemTable);
			}
		}

		/// <summary>
		/// 図面の公差値モデルをビューモデルに変換するメソッド。
		/// テスト用に公開中なので必要な場合以外は使用を控えること。
		/// </summary>
		/// <param name="bankToleranceCollection">公差値のモデル</param>
		/// <param name="toleranceAttachedItemTable">公差追加情報</param>
		/// <returns>変換したEditingSpectrumToleranceSet</returns>
		public static EditingToleranceSet ConvertModelToView(BankToleranceCollection bankToleranceCollection, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable = null)
		{
			// A lazy sequence: the bank rows are created only when it is enumerated.
			var editingSpectrumTolerances = CreateEditingSpectrumTolerances(bankToleranceCollection, toleranceAttachedItemTable);

			// The total row is included only if some total tolerance is not NullTolerance. If all
			// are NullTolerance, the set has bank rows only, and ConvertViewToModel later adds
			// back an all-null total.
			if (bankToleranceCollection.TotalTolerance.Tolerances.Where(item => {
				return !(item.Value is NullTolerance);
			}).Any())
			{
				// Range(0, 1).Select yields exactly one total row, appended after the bank rows.
				return new EditingToleranceSet(editingSpectrumTolerances.Union(Enumerable.Range(0, 1).Select(x => CreateEditingTotalTolerance(bankToleranceCollection, toleranceAttachedItemTable))));
			}
			else
			{
				return new EditingToleranceSet(editingSpectrumTolerances);
			}
		}
		private static IEnumerable<IEditingBankTolerance> CreateEditingSpectrumTolerances(BankToleranceCollection bankToleranceCollection, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
		{
			foreach (var pair in bankToleranceCollection)
			{
				// IsGroupJudgeable is indexed by each group key of the collection; its value
				// becomes the title checkbox state.
				yield return CreateEditingSpectrumTolerance(pair.Key, pair.Value, bankToleranceCollection.IsGroupJudgeable[pair.Key], toleranceAttachedItemTable);
			}
		}

		private static IEditingBankTolerance CreateEditingSpectrumTolerance(Core.GroupTrait groupTrait, BankTolerance bankTolerance, bool isJudgeable, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
		{
			// Representative groups get their editor cells from the factory's
			// CreateRepresentativeBankTolerance instead of Create.
			if (_representativeGroupTrait.Contains(groupTrait))
			{
				return new EditingBankTolerance(groupTrait, CreateQueryForRepresentativeBankListCell(bankTolerance, groupTrait.DispString(), isJudgeable, toleranceAttachedItemTable));
			}
			else
			{
				return new EditingBankTolerance(groupTrait, CreateQueryForListCell(bankTolerance, groupTrait.DispString(), isJudgeable, toleranceAttachedItemTable));
			}
		}

		private static IEditingBankTolerance CreateEditingTotalTolerance(BankToleranceCollection bankTolerancecollection, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
		{
			// The total row uses the localized total header, and IsTotalJudgeable sets its
			// checkbox.
			return new EditingTotalTolerance(CreateQueryForListCell(bankTolerancecollection.TotalTolerance, _editingTotalToleranceHeaderString, bankTolerancecollection.IsTotalJudgeable, toleranceAttachedItemTable));
		}

		private static IEnumerable<IToleranceCellViewModel> CreateQueryForListCell(BankTolerance bankTolerance, string rowHeaderText, bool isEnable, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
		{
			// One title cell first, then one editor cell per tolerance in the order the model
			// lists them. Union joins the two while dropping elements equal by the types'
			// equality.
			var headerRow = Enumerable.Range(0, 1).Select(x => new ToleranceTitleViewModel(rowHeaderText, _titleColumnHeaderString, isEnable));
			var toleranceRow = bankTolerance.Tolerances.Select(x => (new ToleranceEditorViewModelFactory(x.Key, x.Value)).Create(toleranceAttachedItemTable));
			return headerRow.Union<IToleranceCellViewModel>(toleranceRow);
		}

		private static IEnumerable<IToleranceCellViewModel> CreateQueryForRepresentativeBankListCell(BankTolerance bankTolerance, string rowHeaderText, bool isEnable, Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
		{
			var headerRow = Enumerable.Range(0, 1).Select(x => new ToleranceTitleViewModel(rowHeaderText, _titleColumnHeaderString, isEnable));
			// Same layout as CreateQueryForListCell; only the factory method used for the
			// tolerance cells differs.
			var toleranceRow = bankTolerance.Tolerances.Select(x => (new ToleranceEditorViewModelFactory(x.Key, x.Value)).CreateRepresentativeBankTolerance(toleranceAttachedItemTable));
			return headerRow.Union<IToleranceCellViewModel>(toleranceRow);
		}

		/// <summary>
		/// Non-editor cells, such as the title cell, are skipped; each editor cell adds one
		/// tolerance to the set builder.
		/// </summary>
		private static void AddToleranceBuildersToToleranceSetBulder(IEditingBankTolerance listRow, ToleranceSetBuilder toleranceBuilder, int warningLevel)
		{
			foreach (var cell in listRow.Cells)
			{
				if (cell is IToleranceEditorViewModel editorViewModel)
				{
					SetBankToleranceBuilder(editorViewModel, toleranceBuilder, warningLevel);
				}
			}
		}

		private static void SetBankToleranceBuilder(IToleranceEditorViewModel cell, ToleranceSetBuilder toleranceBuilder, int warningLevel)
		{
			bool isEnabledWarningValue;
			double warningValuePercent;
			// Any nonzero level turns the warning on and gives it as a fraction: 80 becomes 80 /
			// 100.0 = 0.8. Zero turns it off with 0.0. The same pair is applied to every tolerance
			// kind below.
			if (warningLevel != 0)
			{
				isEnabledWarningValue = true;
				warningValuePercent = warningLevel / 100.0;
			}
			else
			{
				isEnabledWarningValue = false;
				warningValuePercent = 0.0;
			}
			// A shared-tolerance cell is read through its InnerVM, which ConvertViewToModel set
			// from the representative row; only one level is unwrapped.
			if(cell is SameToleranceAsOtherBankEditorViewModel otherBankCell)
			{
				cell = otherBankCell.InnerVM;
			}

			// A null cell still adds an entry for its list item, but nothing is configured on it.
			if (cell is NullToleranceEditorViewModel)
			{
				toleranceBuilder.Add(cell.ListItem);
			}
			else if (cell is EllipseToleranceEditorViewModel)
			{
				var ellipseToleranceViewModel = cell as EllipseToleranceEditorViewModel;

				// The as-cast relies on Add returning the builder kind that matches the cell; if
				// the kinds differ it yields null.
				var ellipseToleranceBuilder = toleranceBuilder.Add(cell.ListItem) as EllipseToleranceBuilder;
				// AxisLength takes the view model's ellipse item, then its Enabled flag is set
				// from the cell's checkbox.
				ellipseToleranceBuilder.AxisLength = ellipseToleranceViewModel.ToleranceEllipseItem;
				ellipseToleranceBuilder.AxisLength.Enabled = ellipseToleranceViewModel.Enabled.Enabled.Value;
				ellipseToleranceBuilder.Warning.Enabled = isEnabledWarningValue;
				ellipseToleranceBuilder.Warning.Value = warningValuePercent;
			}
			else if (cell is NormToleranceEditorViewModel)
			{
				var normToleranceViewModel = cell as NormToleranceEditorViewModel;

				var normToleranceBuilder = toleranceBuilder.Add(cell.ListItem) as NormToleranceBuilder;
				normToleranceBuilder.Distance.Enabled = normToleranceViewModel.Distance.Enabled.Value;
				normToleranceBuilder.Distance.Value = normToleranceViewModel.Distance.Value.Value;
				normToleranceBuilder.Warning.Enabled = isEnabledWarningValue;
				normToleranceBuilder.Warning.Value = warningValuePercent;
			}
			else if (cell is UpperLowerToleranceEditorViewModel)
			{
				var upperLowerToleranceViewModel = cell as UpperLowerToleranceEditorViewModel;

				var upperLowerToleranceBuilder = toleranceBuilder.Add(cell.ListItem) as UpperLowerToleranceBuilder;
				upperLowerToleranceBuilder.Upper.Enabled = upperLowerToleranceViewModel.Upper.Enabled.Value;
				upperLowerToleranceBuilder.Upper.Value = upperLowerToleranceViewModel.Upper.Value.Value;
				upperLowerToleranceBuilder.Lower.Enabled = upperLowerToleranceViewModel.Lower.Enabled.Value;
				upperLowerToleranceBuilder.Lower.Value = upperLowerToleranceViewModel.Lower.Value.Value;
				upperLowerToleranceBuilder.Warning.Enabled = isEnabledWarningValue;
				upperLowerToleranceBuilder.Warning.Value = warningValuePercent;
			}
			else
			{
				// Reached only for editor view model types not handled above.
				WelrevelAssert.Assert(false, $"{nameof(cell)} is unexpected type.");
			}
		}

		/// <summary>
		/// For each new list item, adds a builder and copies values from the row's editor cell with
		/// the same list item. SingleOrDefault throws InvalidOperationException if two editor cells
		/// share a list item. With no match, the builder stays as Add created it.
		/// </summary>
		private static void CreateAndAddToleranceBuildersToToleranceSetBulder(IEnumerable<Core.QC.IListItem> addListItems, ReadOnlyObservableCollection<IToleranceCellViewModel> displayListItems, ToleranceSetBuilder toleranceSetBuilder)
		{
			foreach (var item in addListItems)
			{
				IToleranceBuilder toleranceBuilder = toleranceSetBuilder.Add(item);

				var queryResult = displayListItems.Where(cell => cell is IToleranceEditorViewModel && (cell as IToleranceEditorViewModel).ListItem.CompareTo(item) == 0);
				var cell = queryResult.SingleOrDefault();

				if (cell != null)
				{
					SetToleranceBuilderParam(cell as IToleranceEditorViewModel, toleranceBuilder);
				}
			}
		}

		/// <summary>
		/// Dispatches on the cell's concrete type: a shared cell recurses into its InnerVM, and a
		/// null cell leaves the builder untouched.
		/// </summary>
		private static void SetToleranceBuilderParam(IToleranceEditorViewModel listCell, IToleranceBuilder toleranceBuilder)
		{
			if (listCell is NormToleranceEditorViewModel normToleranceCell)
			{
				SetNormToleranceBuilderProperty(toleranceBuilder, normToleranceCell);
				return;
			}

			if (listCell is UpperLowerToleranceEditorViewModel upperLowerToleranceCell)
			{
				SetUpperLowerToleranceBuilderProperty(toleranceBuilder, upperLowerToleranceCell);
				return;
			}

			if (listCell is EllipseToleranceEditorViewModel ellipseToleranceCell)
			{
				SetEllipseToleranceBuilderProperty(toleranceBuilder, ellipseToleranceCell);
				return;
			}

			if(listCell is SameToleranceAsOtherBankEditorViewModel referenceToBankCell)
			{
				SetToleranceBuilderParam(referenceToBankCell.InnerVM, toleranceBuilder);
				return;
			}
			if (listCell is NullToleranceEditorViewModel)
			{
				/*nop*/
				return;
			}

			WelrevelAssert.Assert(false, $"{nameof(listCell)} is unexpected type.");
		}

		/// <summary>
		/// Each of the three setters throws ArgumentException when Add created a builder of a
		/// different kind than the cell.
		/// </summary>
		private static NormToleranceBuilder SetNormToleranceBuilderProperty(IToleranceBuilder toleranceBuilder, NormToleranceEditorViewModel normToleranceCell)
		{
			if (toleranceBuilder is NormToleranceBuilder normToleranceBuilder)
			{
				normToleranceBuilder.Distance.Enabled = normToleranceCell.Distance.Enabled.Value;
				normToleranceBuilder.Distance.Value = normToleranceCell.Distance.Value.Value;
				return normToleranceBuilder;
			}
			throw new ArgumentException("It's not NormToleranceBuilder");
		}

		/// <summary>
		/// Copies the upper and lower enabled flags and values; no warning values are set on this
		/// path.
		/// </summary>
		private static UpperLowerToleranceBuilder SetUpperLowerToleranceBuilderProperty(IToleranceBuilder toleranceBuilder, UpperLowerToleranceEditorViewModel upperLowerToleranceEditorViewModel)
		{
			if (toleranceBuilder is UpperLowerToleranceBuilder upperLowerToleranceBuilder)
			{
				upperLowerToleranceBuilder.Upper.Enabled = upperLowerToleranceEditorViewModel.Upper.Enabled.Value;
				upperLowerToleranceBuilder.Upper.Value = upperLowerToleranceEditorViewModel.Upper.Value.Value;
				upperLowerToleranceBuilder.Lower.Enabled = upperLowerToleranceEditorViewModel.Lower.Enabled.Value;
				upperLowerToleranceBuilder.Lower.Value = upperLowerToleranceEditorViewModel.Lower.Value.Value;
				return upperLowerToleranceBuilder;
			}
			throw new ArgumentException("It's not UpperLowerToleranceBuilder");
		}

		/// <summary>
		/// Only AxisLength is copied here; SetBankToleranceBuilder also sets the enabled flag and
		/// the warning.
		/// </summary>
		private static EllipseToleranceBuilder SetEllipseToleranceBuilderProperty(IToleranceBuilder toleranceBuilder, EllipseToleranceEditorViewModel ellipseToleranceCell)
		{
			if (toleranceBuilder is EllipseToleranceBuilder ellipseToleranceBuilder)
			{
				ellipseToleranceBuilder.AxisLength = ellipseToleranceCell.ToleranceEllipseItem;
				return ellipseToleranceBuilder;
			}
			throw new ArgumentException("It's not EllipseToleranceBuilder");
		}


		/// <summary>
		/// Runs once before the class is first used: loads the two localized strings by resource
		/// key and fills the four representative groups.
		/// </summary>
		static ToleranceConverter()
		{
			_editingTotalToleranceHeaderString = TheGlobalization.Default.T($"IDS_EDITING_REGISTRATION_TOLERANCE_DIALOG_PARTS_TOTAL_HEADER_STRING");
			_titleColumnHeaderString = TheGlobalization.Default.T($"IDS_EDITING_REGISTRATION_TOLERANCE_DIALOG_PARTS_TITLE_COLUMN_HEADER_STRING");
			_representativeGroupTrait = new()
			{
				new Core.GroupTrait(Geometry.Geo_45_m15as_DP),
				new Core.GroupTrait(Geometry.Geo_45_m15as_Left),
				new Core.GroupTrait(Geometry.Geo_45_m15as_Right),
				new Core.GroupTrait(Geometry.Geo_ma25),
			};
		}
	}
}
