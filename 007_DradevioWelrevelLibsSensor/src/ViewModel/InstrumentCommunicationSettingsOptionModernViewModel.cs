/*
 * Holds an instrument communication setting that needs no user choice in this view: the setting is
 * stored and returned unchanged, assigning it signals that every property may have changed, and
 * IsCompletedInput reports complete unconditionally.
 */
using DradeVio.Welrevel.Libs.Sensor.Model;
using Prism.Mvvm;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
	/// <summary>
	/// CS1000用の通信方式LANを設定する機能です。
	/// </summary>
	public class InstrumentCommunicationSettingsOptionModernViewModel : BindableBase, IInstrumentCommunicationSettingsOptionViewModel
	{
		/// <summary>
		/// 機器通信設定
		/// </summary>
		private InstrumentCommunicationSetting _instrumentCommunicationSetting;
		private readonly InstrumentCommunicationSettingsOptionModel _model;
		private bool _canEditSettings;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InstrumentCommunicationSettingsOptionModernViewModel()
		{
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
				return _instrumentCommunicationSetting;
			}
			set
			{
				_instrumentCommunicationSetting = value;
				// An empty property name in PropertyChanged tells bindings to re-read all
				// properties of this object, not just one.
				OnPropertyChanged(new PropertyChangedEventArgs(string.Empty));
			}
		}
		#endregion
		#region #プロパティ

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

		#endregion

		/// <summary>
		/// 必要な項目が決まっているかどうか
		/// </summary>
		/// <returns>入力が完了している場合は <c>true</c></returns>
		public bool IsCompletedInput()
		{
			// No field here has to be filled, so input is always complete.
			return true;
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
	}
}
