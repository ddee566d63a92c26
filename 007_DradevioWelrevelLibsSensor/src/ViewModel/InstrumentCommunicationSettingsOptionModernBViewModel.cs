/*
 * Keeps the COM port part of an instrument communication setting in step with a combo box.
 * Assigning InstrumentCommunicationSetting reloads the port names from the model, puts a blank
 * entry first, and turns the names into combo items through the helper view model. It then selects
 * the setting's port. Reading the property writes the selected port back into the same setting
 * object before returning it, so SelectedComPort is the working copy of the port and the setting
 * must be assigned before it is read. IsCompletedInput reports whether a port has been chosen.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Model;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
	/// <summary>
	/// CS050用の通信方式をCOMポートに設定する機能です。
	/// </summary>
	public class InstrumentCommunicationSettingsOptionModernBViewModel : BindableBase, IInstrumentCommunicationSettingsOptionViewModel
	{
		/// <summary>
		/// COMポートリスト表示用
		/// </summary>
		private ObservableCollection<WelrevelComboBoxItem<string>> _comPortList;

		/// <summary>
		/// 選択されたCOMポート
		/// </summary>
		private string _selectedComPort;

		/// <summary>
		/// 機器通信設定
		/// </summary>
		private InstrumentCommunicationSetting _instrumentCommunicationSetting;

		/// <summary>
		/// Used only to turn the port names into combo box items.
		/// </summary>
		private readonly InstrumentCommunicationSettingsOptionViewModel _viewModel;
		/// <summary>
		/// Supplies the list of COM port names through GetComPortList.
		/// </summary>
		private readonly InstrumentCommunicationSettingsOptionModel _model;

		private bool _canEditSettings;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InstrumentCommunicationSettingsOptionModernBViewModel()
		{
			_viewModel = new InstrumentCommunicationSettingsOptionViewModel();
			_model = new InstrumentCommunicationSettingsOptionModel();
		}

		#region #IInstrumentCommunicationSettingsOptionViewModel

		/// <summary>
		/// 機器通信設定を取得/設定します
		/// </summary>
		public InstrumentCommunicationSetting InstrumentCommunicationSetting
		{
			get
			{
				// Copies the current selection into the stored setting on every read, so the
				// returned object, which is the same instance that was assigned, carries the port
				// picked in the view.
				_instrumentCommunicationSetting.ComPortNumber = SelectedComPort;
				return _instrumentCommunicationSetting;
			}
			set
			{
				// 外部から値が変わったとき、表示しているCOMポートリストも変更する
				var bef = _instrumentCommunicationSetting;
				_instrumentCommunicationSetting = value;
				// CommunicationOptionを変更したらModelから新しいCOMポートリストを再取得し、Viewを更新する
				if (bef != _instrumentCommunicationSetting)
				{
					// The list is rebuilt only when != reports a different setting from the
					// previous one. The empty string at index 0 gives a blank choice, e.g. COM1,
					// COM3 becomes "", COM1, COM3, each shown by its own text.
					List<string> emptyList = Model.GetComPortList();
					emptyList.Insert(0, string.Empty);
					ComPortList = new ObservableCollection<WelrevelComboBoxItem<string>>(_viewModel.CreateComboBoxItemList(emptyList));
				}

				//  外部から値が変わったとき、選択しているCOMポートも変更する
				if (_instrumentCommunicationSetting.ComPortNumber != string.Empty)
				{
					// An empty port number leaves the earlier selection in place; a null one is
					// not equal to string.Empty and is copied.
					SelectedComPort = _instrumentCommunicationSetting.ComPortNumber;
				}
			}
		}
		#endregion
		#region #プロパティ

		/// <summary>
		/// ViewModelの取得
		/// </summary>
		public InstrumentCommunicationSettingsOptionViewModel ViewModel
		{
			get
			{
				return _viewModel;
			}
		}

		/// <summary>
		/// Modelの取得
		/// </summary>
		public InstrumentCommunicationSettingsOptionModel Model
		{
			get
			{
				return _model;
			}
		}

		/// <summary>
		/// COMポートリスト
		/// </summary>
		public ObservableCollection<WelrevelComboBoxItem<string>> ComPortList
		{
			get
			{
				return _comPortList;
			}
			set
			{
				SetProperty(ref _comPortList, value);
			}
		}

		/// <summary>
		/// 選択しているCOMポート
		/// </summary>
		public string SelectedComPort
		{
			get
			{
				return _selectedComPort;
			}
			set
			{
				// SetProperty notifies the view only when the value actually changes.
				SetProperty(ref _selectedComPort, value);
			}
		}

		/// <summary>
		/// 編集できるかどうか
		/// </summary>
		public bool CanEditSettings
		{
			get
			{
				return _canEditSettings;
			}
			set
			{
				// Stored without a change notification, so a bound view does not see later
				// changes.
				_canEditSettings = value;
			}
		}

		#endregion

		/// <summary>
		/// 必要な項目が決まっているかどうか
		/// </summary>
		/// <returns>入力が完了している場合は <c>true</c></returns>
		public bool IsCompletedInput()
		{
			// COMポートが入力されていないとき
			if (string.IsNullOrEmpty(SelectedComPort))
			{
				// A null selection, or the blank first entry, counts as incomplete.
				return false;
			}

			return true;
		}
	}
}
