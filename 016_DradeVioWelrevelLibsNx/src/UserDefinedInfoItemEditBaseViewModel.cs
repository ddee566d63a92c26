/*
 * Backs a dialog that edits one user-defined information item: its name, value type, default
 * value, comment and, for selection-type items, a list of choices. Setting ItemType refreshes the
 * three type flags and enables or disables the add-choice textbox, and most user-facing setters
 * mark IsEdited. ExecRecordRegistration validates a numeric default, then closes through
 * CloseWindow with IsCanceled false. ExecCloseWindow closes with IsCanceled true, and
 * ShowConfirmDialogIfRequired asks for confirmation only after a cancel with edits. Adding or
 * deleting a choice keeps SelectList and DefaultSelectListComboBoxList in step. SelectList,
 * DeleteSelectItemList and MyMessageWindowRequest must be assigned before those paths run, because
 * they are used without null checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
	public abstract class UserDefinedInfoItemEditBaseViewModel : BindableBase, IUserDefinedInfoItemEditViewModel
	{
		/// <summary>
		/// Upper bound on the number of choices; IsEnableButtonAddSelection compares against the
		/// literal 2000, so keep the two in step.
		/// </summary>
		public const int MAX_SELECTION_LIST = 2000;

		/// <summary>
		/// Inclusive bounds for a numeric default value; IsInvalidParameter repeats these literals
		/// rather than referencing the constants.
		/// </summary>
		public const double MAX_USER_DEFINED_INFO_NUMERIC = 9999999.9999999;

		public const double MIN_USER_DEFINED_INFO_NUMERIC = -9999999.9999999;

		private string _record_id;

		private string _item_name;

		private int _item_type;

		private bool _isItemTypeNumeric;

		private bool _isItemTypeText;

		private bool _isItemTypeSelect;

		private string _item_default_value;

		private ObservableCollection<WelrevelComboBoxItem<string>> _defaultSelectListComboBoxList;

		/// <summary>
		/// Set true when a choice is added and false once deletion empties SelectList.
		/// </summary>
		private bool _isExistSelectListItem;

		private ObservableCollection<SelectionListDataGridItem> _select_list;

		private SelectionListDataGridItem _selectedSelectionItemName;

		private string _addSelectionItemTextBox;

		private bool _isEnableAddSelectionTextbox;

		private bool _isEdited;

		private string _registeredDate;

		private string _comment;

		public string RecordId
		{
			get
			{
				return _record_id;
			}
			set
			{
				SetProperty(ref _record_id, value, "RecordId");
			}
		}

		public string ItemName
		{
			get
			{
				return _item_name;
			}
			set
			{
				// A null assignment does not mark the record edited, but any non-null value does,
				// even one equal to the current value, because IsEdited is set before SetProperty
				// compares.
				if (value != null)
				{
					IsEdited = true;
				}
				SetProperty(ref _item_name, value, "ItemName");
			}
		}

		public int ItemType
		{
			get
			{
				return _item_type;
			}
			set
			{
				SetProperty(ref _item_type, value, "ItemType");
				// Read after SetProperty so the branch sees the new type; leaving a selection type
				// also discards any half-typed choice text.
				if (UserDefinedInformationFieldTypeEnumExtension.IsSelection(_item_type))
				{
					IsEnableAddSelectionTextbox = true;
				}
				else
				{
					IsEnableAddSelectionTextbox = false;
					AddSelectionItemTextBox = string.Empty;
				}
				SetItemTypeForVisibility();
				// Set on every assignment, including one that repeats the current type.
				IsEdited = true;
			}
		}

		/// <summary>
		/// Leaves exactly one of the three flags true; selection is tested before numeric, and any
		/// other type counts as text.
		/// </summary>
		public void SetItemTypeForVisibility()
		{
			if (UserDefinedInformationFieldTypeEnumExtension.IsSelection(_item_type))
			{
				IsItemTypeNumeric = false;
				IsItemTypeText = false;
				IsItemTypeSelect = true;
			}
			else if (UserDefinedInformationFieldTypeEnumExtension.IsNumeric(_item_type))
			{
				IsItemTypeNumeric = true;
				IsItemTypeText = false;
				IsItemTypeSelect = false;
			}
			else
			{
				IsItemTypeNumeric = false;
				IsItemTypeText = true;
				IsItemTypeSelect = false;
			}
		}

		public bool IsItemTypeNumeric
		{
			get
			{
				return _isItemTypeNumeric;
			}
			set
			{
				SetProperty(ref _isItemTypeNumeric, value, "IsItemTypeNumeric");
			}
		}

		public bool IsItemTypeText
		{
			get
			{
				return _isItemTypeText;
			}
			set
			{
				SetProperty(ref _isItemTypeText, value, "IsItemTypeText");
			}
		}

		public bool IsItemTypeSelect
		{
			get
			{
				return _isItemTypeSelect;
			}
			set
			{
				SetProperty(ref _isItemTypeSelect, value, "IsItemTypeSelect");
			}
		}

		public string ItemDefaultValue
		{
			get
			{
				return _item_default_value;
			}
			set
			{
				if (value != null)
				{
					IsEdited = true;
				}
				SetProperty(ref _item_default_value, value, "ItemDefaultValue");
			}
		}

		public ObservableCollection<WelrevelComboBoxItem<string>> DefaultSelectListComboBoxList
		{
			get
			{
				return _defaultSelectListComboBoxList;
			}
			set
			{
				SetProperty(ref _defaultSelectListComboBoxList, value, "DefaultSelectListComboBoxList");
			}
		}

		public bool IsExistSelectListItem
		{
			get
			{
				return _isExistSelectListItem;
			}
			set
			{
				SetProperty(ref _isExistSelectListItem, value, "IsExistSelectListItem");
			}
		}

		public ObservableCollection<SelectionListDataGridItem> SelectList
		{
			get
			{
				return _select_list;
			}
			set
			{
				SetProperty(ref _select_list, value, "SelectList");
			}
		}

		public SelectionListDataGridItem SelectedSelectionItemName
		{
			get
			{
				return _selectedSelectionItemName;
			}
			set
			{
				SetProperty(ref _selectedSelectionItemName, value, "SelectedSelectionItemName");
			}
		}

		public string AddSelectionItemTextBox
		{
			get
			{
				return _addSelectionItemTextBox;
			}
			set
			{
				SetProperty(ref _addSelectionItemTextBox, value, "AddSelectionItemTextBox");
			}
		}

		public bool IsEnableAddSelectionTextbox
		{
			get
			{
				return _isEnableAddSelectionTextbox;
			}
			set
			{
				SetProperty(ref _isEnableAddSelectionTextbox, value, "IsEnableAddSelectionTextbox");
			}
		}

		public bool IsNewItem { get; set; }

		public bool IsCanceled { get; set; }

		public bool IsGroupingRecord { get; set; }

		private bool _isReadOnlyItemName;

		public bool IsReadOnlyItemName
		{
			get
			{
				return _isReadOnlyItemName;
			}
			set
			{
				SetProperty(ref _isReadOnlyItemName, value, "IsReadOnlyItemName");
			}
		}

		public bool IsEdited
		{
			get
			{
				return _isEdited;
			}
			set
			{
				SetProperty(ref _isEdited, value, "IsEdited");
			}
		}

		/// <summary>
		/// Write-only inverse alias: true stores false in the read-only field and raises the change
		/// for IsReadOnlyItemName.
		/// </summary>
		public bool IsEditableName
		{
			set
			{
				SetProperty(ref _isReadOnlyItemName, !value, "IsReadOnlyItemName");
			}
		}

		private bool _isEditableType;

		public bool IsEditableType
		{
			get
			{
				return _isEditableType;
			}
			set
			{
				SetProperty(ref _isEditableType, value, "IsEditableType");
			}
		}

		public string RegisteredDate
		{
			get
			{
				return _registeredDate;
			}
			set
			{
				SetProperty(ref _registeredDate, value, "RegisteredDate");
			}
		}

		public string Comment
		{
			get
			{
				return _comment;
			}
			set
			{
				// Unlike ItemName and ItemDefaultValue, this marks the record edited even when the
				// value is null.
				IsEdited = true;
				SetProperty(ref _comment, value, "Comment");
			}
		}

		internal IEnumerable<UserDefinedInformationRecord> CurrentRegisteredRecords { get; set; }

		public Dictionary<DataGUID, UserDefinedInformationRecord> DefaultUserDefinedInformationSetting { get; set; }

		public List<SearchResultFolderNode> SearchNodes { get; set; }

		public Action CloseWindow { get; set; }

		public DelegateCommand OkButtonCommand { get; set; }

		public DelegateCommand CloseButtonCommand { get; set; }

		public DelegateCommand AddNewSelectionButtonCommand { get; set; }

		public DelegateCommand DeleteSelectionItemButtonCommand { get; set; }

		public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; set; }

		public ObservableCollection<WelrevelComboBoxItem<int>> ComboBoxItemList { get; set; }

		public ObservableCollection<SelectionListDataGridItem> DeleteSelectItemList { get; set; }

		/// <summary>
		/// On a validation failure the window stays open and IsCanceled is left as it was.
		/// </summary>
		public void ExecRecordRegistration()
		{
			if (IsInvalidParameter())
			{
				ErrorMessage(TheGlobalization.Default.T(IDString.UserDefinedInfoTitls_alert_numeric_range), TheGlobalization.Default.T(IDString.MessageBox_Caption_Error));
			}
			else
			{
				IsCanceled = false;
				CloseWindow?.Invoke();
			}
		}

		/// <summary>
		/// Only a numeric type with a non-empty default is checked. For example, "abc" fails to
		/// parse, "12345678" exceeds the upper bound, and "1.12345678" has 8 decimals; each of
		/// these returns true.
		/// </summary>
		private bool IsInvalidParameter()
		{
			if (IsItemTypeNumeric && !string.IsNullOrEmpty(ItemDefaultValue))
			{
				if (!double.TryParse(ItemDefaultValue, out var result))
				{
					return true;
				}
				if (result > 9999999.9999999 || result < -9999999.9999999)
				{
					return true;
				}
				if (GetDecimalLength(result) > 7)
				{
					return true;
				}
				// The cast truncates toward zero, so -123.5 becomes -123 and counts as 3 digits.
				if (GetDigits((int)result) > 7)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Counts decimal digits of the magnitude; 0 is special-cased because Log10(0) is negative
		/// infinity. Example: 999 gives Log10 2.99…, truncated to 2, plus 1 = 3; 1000 gives 3 + 1 =
		/// 4.
		/// </summary>
		public int GetDigits(int val)
		{
			if (val == 0)
			{
				return 1;
			}
			int digits = 0;
			digits = ((val <= 0) ? ((int)Math.Log10(val * -1) + 1) : ((int)Math.Log10(val) + 1));
			return digits;
		}

		/// <summary>
		/// Counts characters after the first '.' in the default string form once trailing zeros are
		/// trimmed. For example, 1.250 gives "1.25", so the result is 2. For 100 the trim yields
		/// "1", but with no '.' the result is still 0.
		/// </summary>
		public int GetDecimalLength(double val)
		{
			int result = 0;
			string text = val.ToString().TrimEnd('0');
			int dotIndex = text.IndexOf('.');
			if (dotIndex != -1)
			{
				result = text.Substring(dotIndex + 1).Length;
			}
			return result;
		}

		public void ExecCloseWindow()
		{
			IsCanceled = true;
			CloseWindow?.Invoke();
		}

		/// <summary>
		/// Returns true when the window may close. Confirmation is needed only when the user
		/// canceled after editing, and any answer other than Yes, including None when no request
		/// object is set, keeps the window open.
		/// </summary>
		public bool ShowConfirmDialogIfRequired()
		{
			if (!IsCanceled)
			{
				return true;
			}
			if (!IsEdited)
			{
				return true;
			}
			if (ConfirmMessage(TheGlobalization.Default.T(IDString.Navi_RecordEdit_msg_cancel), TheGlobalization.Default.T(IDString.MessageBox_Caption_Confirmation)) != WelrevelStandardButton.Yes)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the list with one entry per enum member, holding the int value and its display
		/// string.
		/// </summary>
		public void InitializeValueTypeCombobox()
		{
			ComboBoxItemList = new ObservableCollection<WelrevelComboBoxItem<int>>();
			foreach (UserDefinedInformationFieldTypeEnum value in Enum.GetValues(typeof(UserDefinedInformationFieldTypeEnum)))
			{
				string displayText = value.DispString();
				int fieldTypeValue = (int)value;
				ComboBoxItemList.Add(new WelrevelComboBoxItem<int>(fieldTypeValue, displayText));
			}
		}

		public void SetAddSelectionTextboxEnable(UserDefinedInformationFieldTypeEnum itemtype)
		{
			if (UserDefinedInformationFieldTypeEnumExtension.IsSelection(itemtype))
			{
				IsEnableAddSelectionTextbox = true;
			}
			else
			{
				IsEnableAddSelectionTextbox = false;
			}
		}

		/// <summary>
		/// The answer is captured by the callback. If Raise returns before invoking it, the method
		/// returns None. No is passed as the default button.
		/// </summary>
		private WelrevelStandardButton ConfirmMessage(string message, string title)
		{
			if (MyMessageWindowRequest == null)
			{
				return WelrevelStandardButton.None;
			}
			WelrevelStandardButton result = WelrevelStandardButton.None;
			WelrevelInteractionRequest<MessageWindowRequest> myMessageWindowRequest = MyMessageWindowRequest;
			MessageWindowRequest context = MessageWindowRequest.Confirmation(message, title, WelrevelStandardButton.Yes | WelrevelStandardButton.No, WelrevelStandardButton.No);
			myMessageWindowRequest.Raise(context, delegate(MessageWindowRequest request)
			{
				result = request.ButtonResult;
			});
			return result;
		}

		internal void ErrorMessage(string message, string title)
		{
			// Raised with an empty callback; unlike ConfirmMessage, this does not check
			// MyMessageWindowRequest for null.
			MyMessageWindowRequest.Raise(MessageWindowRequest.Error(message, title), delegate
			{
			});
		}

		/// <summary>
		/// A positive RefCount blocks deletion and shows the reference-count error.
		/// </summary>
		private bool IsReferencedSelectionListItem()
		{
			if (SelectedSelectionItemName.RefCount > 0)
			{
				string caption = TheGlobalization.Default.T(IDString.MessageBox_Caption_Error);
				string message = TheGlobalization.Default.T(IDString.UserDefinedInfoTitle_alert_delete_refcount_exception);
				ErrorMessage(message, caption);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Walks each folder node, its child results, and their user-defined conditions. It
		/// considers only Selection-type conditions that are ListItemUserDefinedInfoItem, and
		/// matches their selected entries by GUID. A null or empty SearchNodes list means no use.
		/// </summary>
		private bool IsUsedSearchConditionListItem(DataGUID dataGUID)
		{
			if (SearchNodes == null || SearchNodes.Count < 1)
			{
				return false;
			}
			foreach (SearchResultFolderNode searchNode in SearchNodes)
			{
				foreach (SearchResultNode child in searchNode.Children)
				{
					if (child.SearchCondition.UserDefinedItems == null)
					{
						continue;
					}
					foreach (ISearchUserDefinedInfoItem userDefinedItem in child.SearchCondition.UserDefinedItems)
					{
						if (userDefinedItem.Record.ItemType != UserDefinedInformationFieldTypeEnum.Selection)
						{
							continue;
						}
						if (!(userDefinedItem is ListItemUserDefinedInfoItem listItemUserDefinedInfoItem))
						{
							continue;
						}
						foreach (SelectListEntity selectedItem in listItemUserDefinedInfoItem.SelectedItems)
						{
							if (selectedItem.GUID.Equals(dataGUID))
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A match requires two things: the record's default value equals the choice name, and that
		/// name resolves back to this GUID in the record's own select list. The same name in
		/// another item's list therefore does not count.
		/// </summary>
		private bool IsUsedDefaultUserDefinedInformation(DataGUID selectionItemGUID, string itemName)
		{
			if (DefaultUserDefinedInformationSetting == null)
			{
				return false;
			}
			foreach (KeyValuePair<DataGUID, UserDefinedInformationRecord> item in DefaultUserDefinedInformationSetting)
			{
				if (!itemName.Equals(item.Value.ItemDefaultValue))
				{
					continue;
				}
				DataGUID selectListEntityGuidByName = item.Value.SelectListEntities.GetSelectListEntityGuidByName(item.Value.ItemDefaultValue);
				if (selectListEntityGuidByName != null && selectListEntityGuidByName.Equals(selectionItemGUID))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks run in this order: reference count, default-value use, search-condition use, then
		/// grouping. The first that applies shows its error and stops, so nothing is removed.
		/// </summary>
		public void ExecDeleteSelectionListItem()
		{
			if (IsReferencedSelectionListItem())
			{
				return;
			}
			if (IsUsedDefaultUserDefinedInformation(SelectedSelectionItemName.GUID, SelectedSelectionItemName.ItemName))
			{
				string caption = TheGlobalization.Default.T(IDString.MessageBox_Caption_Error);
				string message = TheGlobalization.Default.T(IDString.msg_delete_refered_others);
				ErrorMessage(message, caption);
				return;
			}
			if (IsUsedSearchConditionListItem(SelectedSelectionItemName.GUID))
			{
				string caption2 = TheGlobalization.Default.T(IDString.MessageBox_Caption_Error);
				string message2 = TheGlobalization.Default.T(IDString.msg_delete_refered_searchCondition);
				ErrorMessage(message2, caption2);
				return;
			}
			if (IsGroupingRecord)
			{
				string caption3 = TheGlobalization.Default.T(IDString.MessageBox_Caption_Error);
				string message3 = TheGlobalization.Default.T(IDString.msg_delete_reference_grouping);
				ErrorMessage(message3, caption3);
				return;
			}
			// Choices created by ExecAddSelection have no GUID, so only entries with a GUID are
			// queued in DeleteSelectItemList; new ones are simply dropped.
			if (SelectedSelectionItemName.GUID != null)
			{
				SelectionListDataGridItem item = new SelectionListDataGridItem
				{
					ItemName = SelectedSelectionItemName.ItemName,
					GUID = SelectedSelectionItemName.GUID
				};
				DeleteSelectItemList.Add(item);
			}
			DeleteDefaultSelectListComboBoxList(SelectedSelectionItemName.ItemName);
			// The item is removed by looking it up by name in SelectList, and the default-value
			// combo entry is removed by the same name.
			SelectionListDataGridItem gridItemByName = GetGridItemByName(SelectedSelectionItemName.ItemName);
			SelectList.Remove(gridItemByName);
			if (SelectList.Count < 1)
			{
				IsExistSelectListItem = false;
			}
			IsEdited = true;
		}

		/// <summary>
		/// Removes only the first entry whose value equals the name; names are unique in
		/// SelectList, so one entry is expected.
		/// </summary>
		private void DeleteDefaultSelectListComboBoxList(string itemName)
		{
			if (DefaultSelectListComboBoxList == null)
			{
				return;
			}
			WelrevelComboBoxItem<string> removeItem = null;
			foreach (WelrevelComboBoxItem<string> defaultSelectListComboBoxList in DefaultSelectListComboBoxList)
			{
				if (String.Equals(defaultSelectListComboBoxList.Value, itemName))
				{
					removeItem = defaultSelectListComboBoxList;
					break;
				}
			}
			if (removeItem != null)
			{
				DefaultSelectListComboBoxList.Remove(removeItem);
			}
		}

		/// <summary>
		/// Value and display text are both the choice name, matching how
		/// DeleteDefaultSelectListComboBoxList finds entries by value.
		/// </summary>
		public void AddDefaultSelectListComboBoxList(string itemName)
		{
			if (DefaultSelectListComboBoxList != null)
			{
				WelrevelComboBoxItem<string> item = new WelrevelComboBoxItem<string>(itemName, itemName);
				DefaultSelectListComboBoxList.Add(item);
			}
		}

		/// <summary>
		/// Empty input is ignored silently. The 2000-entry cap is not enforced here; it relies on
		/// IsEnableButtonAddSelection gating the command.
		/// </summary>
		public void ExecAddSelection()
		{
			if (string.IsNullOrEmpty(AddSelectionItemTextBox))
			{
				return;
			}
			// Duplicates are detected by exact, case-sensitive comparison, so "Apple" and "apple"
			// can both be added.
			if (GetGridItemByName(AddSelectionItemTextBox) != null)
			{
				string caption = TheGlobalization.Default.T(IDString.MessageBox_Caption_Error);
				string message = TheGlobalization.Default.T(IDString.msg_alert_a_same_name_list_exists);
				ErrorMessage(message, caption);
			}
			else
			{
				SelectionListDataGridItem selectionListDataGridItem = new SelectionListDataGridItem();
				selectionListDataGridItem.ItemName = AddSelectionItemTextBox;
				selectionListDataGridItem.IsEditable = true;
				selectionListDataGridItem.IsDeletable = true;
				SelectList.Add(selectionListDataGridItem);
				IsExistSelectListItem = true;
				AddDefaultSelectListComboBoxList(selectionListDataGridItem.ItemName);
				// Clearing the textbox also makes IsEnableButtonAddSelection return false until
				// new text is typed.
				AddSelectionItemTextBox = string.Empty;
				IsEdited = true;
			}
		}

		private SelectionListDataGridItem GetGridItemByName(string name)
		{
			foreach (SelectionListDataGridItem select in SelectList)
			{
				if (select.ItemName == name)
				{
					return select;
				}
			}
			return null;
		}

		/// <summary>
		/// A name is always required, and a selection type also needs at least one choice.
		/// </summary>
		public bool IsEnableOkButton()
		{
			if (string.IsNullOrEmpty(ItemName))
			{
				return false;
			}
			if (UserDefinedInformationFieldTypeEnumExtension.IsSelection(ItemType) && SelectList.Count < 1)
			{
				return false;
			}
			return true;
		}

		public bool IsEnableButtonAddSelection()
		{
			if (string.IsNullOrEmpty(AddSelectionItemTextBox))
			{
				return false;
			}
			if (SelectList.Count >= 2000)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only the first call creates the list, seeded with an entry whose value and text are
		/// empty. Later calls leave the list as it is and only refresh the type flags.
		/// </summary>
		public void InitializeDefaultSelectListComboBoxList()
		{
			if (DefaultSelectListComboBoxList == null)
			{
				DefaultSelectListComboBoxList = new ObservableCollection<WelrevelComboBoxItem<string>>();
				AddDefaultSelectListComboBoxList(string.Empty);
			}
			SetItemTypeForVisibility();
		}

		/// <summary>
		/// Exposes the private default-value validation so tests can call it directly.
		/// </summary>
		public bool UnitTest_IsInvalidParameter()
		{
			return IsInvalidParameter();
		}
	}
}
