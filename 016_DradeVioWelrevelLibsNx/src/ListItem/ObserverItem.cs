using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
	/// <summary>
	/// 視野角表示設定アイテム．
	/// </summary>
	public class ObserverItem: IComboBoxItem<ObserverEnum>
	{
		/// <summary>
		/// 視野角．
		/// </summary>
		private ObserverEnum _value;

		/// <summary>
		/// 表示文字列．
		/// </summary>
		private string _name;

		/// <summary>
		/// ObserverItemのコンストラクタ．
		/// </summary>
		public ObserverItem()
		{
			// Name starts empty rather than null; Value keeps the enum's default of zero.
			this.Name = string.Empty;
		}

		/// <summary>
		/// ObserverItemのコンストラクタ．
		/// </summary>
		/// <param name="value">視野角．</param>
		/// <param name="name">表示文字列．</param>
		public ObserverItem(ObserverEnum value, string name)
		{
			this.Value = value;
			// Name is stored as given, so a null name stays null here.
			this.Name = name;
		}

		/// <summary>
		/// 視野角．
		/// </summary>
		public ObserverEnum Value
		{
			get
			{
				return this._value;
			}
			// These setters raise no change notification.
			set
			{
				this._value = value;
			}
		}

		/// <summary>
		/// 表示文字列．
		/// </summary>
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
	}
}
