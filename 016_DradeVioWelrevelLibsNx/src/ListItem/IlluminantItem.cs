using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
	/// <summary>
	/// 標準観測条件表示設定アイテム．
	/// </summary>
	public class IlluminantItem: IComboBoxItem<IlluminantEnum>
	{
		/// <summary>
		/// 標準観測条件．
		/// </summary>
		private IlluminantEnum _value;

		/// <summary>
		/// 表示文字列．
		/// </summary>
		private string _name;

		/// <summary>
		/// IlluminantItemのコンストラクタ．
		/// </summary>
		public IlluminantItem()
		{
			// Name starts empty rather than null; Value keeps the default IlluminantEnum value,
			// which is zero.
			this.Name = string.Empty;
		}

		/// <summary>
		/// IlluminantItemのコンストラクタ．
		/// </summary>
		/// <param name="value">標準観測条件．</param>
		/// <param name="name">表示文字列．</param>
		public IlluminantItem(IlluminantEnum value, string name)
		{
			this.Value = value;
			// Name is stored as given, so a null name stays null here.
			this.Name = name;
		}

		/// <summary>
		/// 標準観測条件．
		/// </summary>
		public IlluminantEnum Value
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
