/*
 * Presents one list item's OK/NG setting as a row, with a derived active flag and tooltip. The
 * constructor stores the setting, session, default observation condition, single-mode flag and
 * validation result, then computes IsActive and Tooltip once from them; neither is recomputed
 * later. IsActive needs four things: a session, the item's Id reported as available by the
 * session, a Valid result, and an observation-condition match when in single mode. DeepClone gives
 * the copy its own setting.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Mvvm;
using System;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
	/// <summary>
	/// 数値データ設定リスト・アイテム(OK/NG切り替えスイッチ付き)ViewModel
	/// </summary>
	public class EditListItemViewModel : BindableBase, IDeepCloneable<EditListItemViewModel>
	{
		/// <summary>
		/// アイテムOK/NG設定表示文字列
		/// </summary>
		private string _dispString = string.Empty;

		/// <summary>
		/// アイテムOK/NG設定表示文字列
		/// </summary>
		public string DispString
		{
			get
			{
				return this._dispString;
			}
			set
			{
				this.SetProperty(ref this._dispString, value);
			}
		}

		/// <summary>
		/// チェックボックス．
		/// </summary>
		public bool IsActive { get; }

		/// <summary>
		/// 指標値設定の有無.
		/// </summary>
		public bool IsValidListItem { get; }

		/// <summary>
		/// ツールチップ.
		/// </summary>
		public string Tooltip { get; }

		/// <summary>
		/// 指標OK/NG設定
		/// </summary>
		private IListItemSetting _listItemSetting;

		/// <summary>
		/// 指標OK/NG設定
		/// </summary>
		public IListItemSetting ListItemSetting
		{
			get { return this._listItemSetting; }
		}

		/// <summary>
		/// 指標
		/// </summary>
		public IListItem ListItem
		{
			get
			{
				return this._listItemSetting.ListItem;
			}
		}

		/// <summary>
		/// セッション情報
		/// </summary>
		private DradeVio.Welrevel.Libs.Runtime.SessionInfo _sessionInfo;

		/// <summary>
		/// 標準観測条件
		/// </summary>
		private ObservationConditionItem _defaultObs;

		/// <summary>
		/// デバイス比関連表示可能な標準測定条件用UIフィルター
		/// </summary>
		private bool _isSingleMode;

		/// <summary>
		/// ツールチップ内容判定に利用される Validation 処理結果
		/// </summary>
		private ValidationResult _validationResult;

		/// <summary>
		/// EditListItemViewModel のコンストラクタ.
		/// </summary>
		/// <param name="listItemSetting">リストアイテムOK/NG判定設定</param>
		/// <param name="session">セッション情報</param>
		/// <param name="defaultObs">標準観測条件</param>
		/// <param name="singleMode">デバイス比関連表示可能な標準測定条件用UIフィルター</param>
		/// <param name="validationResult">ツールチップ内容判定に利用される Validation 処理結果</param>
		public EditListItemViewModel(IListItemSetting listItemSetting, Runtime.SessionInfo session, ObservationConditionItem defaultObs = null, bool singleMode = false, ValidationResult validationResult = ValidationResult.Valid)
		{
			this._listItemSetting = listItemSetting;
			// The list item is read through the setting just assigned above, so a null
			// listItemSetting fails here before any other field is set.
			this.DispString = this.ListItemSetting.ListItem.DispString_Selected();
			this._sessionInfo = session;
			this._defaultObs = defaultObs;
			this._isSingleMode = singleMode;
			// IsValidListItem and every field are assigned before ValidateActive and
			// GetTootlipString run, because both read them; moving the last two lines up would
			// evaluate against unset fields.
			this.IsValidListItem = validationResult == ValidationResult.Valid;
			this._validationResult = validationResult;
			this.IsActive = this.ValidateActive();
			this.Tooltip = this.GetTootlipString();
		}

		/// <summary>
		/// ディープコピー
		/// </summary>
		/// <returns>ディープコピー結果</returns>
		public EditListItemViewModel DeepClone()
		{
			// MemberwiseClone copies each field's reference, so the clone shares the session info
			// and default observation condition with the original and keeps the same IsActive,
			// Tooltip and DispString values; only the setting is replaced by its own copy.
			var clone = (EditListItemViewModel)this.MemberwiseClone();
			clone._listItemSetting = clone._listItemSetting.DeepClone();

			return clone;
		}

		/// <summary>
		/// 当リストアイテムが有効対象かどうか
		/// </summary>
		/// <returns>当リストアイテムが有効対象ならtrue</returns>
		private bool ValidateActive()
		{
			// セッション情報が無い場合は、ViewModel 初期化処理で判別不能となり無効とする
			if (this._sessionInfo == null)
			{
				return false;
			}

			// 計算対象の指標値のONOFFのチェック
			if (this._sessionInfo.IsIndexAvailable(this._listItemSetting.ListItem.Id) == false)
			{
				return false;
			}

			// 表示文字エラーなどの指標値のチェック
			if (this.IsValidListItem == false)
			{
				return false;
			}

			// 観測条件が標準観測条件以外のものはグレーアウトさせる。
			return this.CanSetObservableCondition(this._listItemSetting.ListItem);
		}

		/// <summary>
		/// ツールチップ表示文章を取得する
		/// </summary>
		/// <returns>ツールチップ内容</returns>
		private string GetTootlipString()
		{
			// Each specific error maps to a localized message looked up through TheGlobalization.
			// For example, NoUserIlluminant yields the translated
			// USER_ILLUMINATION_CAN_NOT_USE_AUXILIARY_INDEX text instead of the item's name.
			switch(this._validationResult)
			{
				//
				// 入力値が有効な場合は、指標値表示名を返す
				//
				case ValidationResult.Valid:
					{
						return this._listItemSetting.ListItem.DispString_Selected();
					}

				//
				// 補助指標設定エラー用のツールチップ
				//
				case ValidationResult.NoUserEquation:
					{
						return $"{TheGlobalization.Default.T(Properties.Resources.FOR_OPERATION_AUXILIARY_POSSIBLE)}";
					}

				//
				// ユーザー定義光源使用補助指標設定エラー用のツールチップ
				//
				case ValidationResult.NoUserIlluminant:
					{
						return $"{TheGlobalization.Default.T(Properties.Resources.USER_ILLUMINATION_CAN_NOT_USE_AUXILIARY_INDEX)}";
					}

				case ValidationResult.NoUserDefInfo:
					{
						return $"{TheGlobalization.Default.T(Properties.Resources.INFO_NO_INFOMATION)}";
					}

				// Any result not listed above falls back to the selected display string, the same
				// as Valid.
				default:
					return this._listItemSetting.ListItem.DispString_Selected();
			}
		}

		/// <summary>
		/// 特定の標準観測条件のみを有効とするか判定する
		/// </summary>
		/// <param name="item">評価対象の指標</param>
		/// <returns>有効扱い可能なら true</returns>
		private bool CanSetObservableCondition(IListItem item)
		{
			// シングルモードでない場合なんでもOK
			if (this._isSingleMode == false || this._defaultObs == null)
			{
				return true;
			}

			// Only ColorListItem, KsListItem and SignalColorListItem carry an observation
			// condition that is compared. Each comparison uses that item's
			// ObservationConditionItem.Equals against the stored default.
			var c = item as ColorListItem;
			if (c != null)
			{
				if (this._isSingleMode == false)
				{
					return true;
				}

				return c.ObservationConditionItem.Equals(this._defaultObs);
			}

			var k = item as KsListItem;
			if (k != null)
			{
				if (this._isSingleMode == false)
				{
					return true;
				}

				return k.ObservationConditionItem.Equals(this._defaultObs);
			}

			var s = item as SignalColorListItem;
			if (s != null)
			{
				if (this._isSingleMode == false)
				{
					return true;
				}

				return s.ObservationConditionItem.Equals(this._defaultObs);
			}

			// 判定されていないアイテムは無条件で対象
			return true;
		}
	}
}
