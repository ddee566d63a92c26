/*
 * Holds one digit setting: an int value plus visibility and enabled flags. Each of the three
 * raises change notification through SetProperty. MaxValue 8 and MinValue 0 are static bounds
 * exposed for binding. The Value setter itself accepts any int and does not apply them.
 */
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
	/// <summary>
	/// アイテムOK/NG設定桁設定用ViewModel
	/// </summary>
	public class ListItemSettingDigitViewModel : BindableBase
	{
		#region MinMaxValue

		/// <summary>
		/// 最大値．
		/// </summary>
		public static int MaxValue
		{
			get
			{
				return 8;
			}
		}

		/// <summary>
		/// 最小値．
		/// </summary>
		public static int MinValue
		{
			get { return 0; }
		}
		#endregion

		/// <summary>
		/// 表示非表示．
		/// </summary>
		private bool _visibility;

		/// <summary>
		/// 表示非表示．
		/// </summary>
		public bool Visibility
		{
			get
			{
				return this._visibility;
			}
			set
			{
				this.SetProperty(ref this._visibility, value);
			}
		}

		private int _value;

		public int Value
		{
			get { return this._value; }
			// SetProperty stores the value and raises PropertyChanged only when the new value
			// differs from the current one.
			set { this.SetProperty(ref this._value, value); }
		}
		
		private bool _enabled;

		public bool Enabled
		{
			get { return this._enabled; }
			set { this.SetProperty(ref this._enabled, value); }
		}

		public ListItemSettingDigitViewModel()
		{
		}
	}
}
