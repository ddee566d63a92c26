using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
	/// <summary>
	/// 標準観測条件表示設定アイテム．
	/// </summary>
	public class UserIlluminantItem : IComboBoxItem<UserIlluminantDocumentData>
	{
		/// <summary>
		/// ユーザー定義光源．
		/// </summary>
		private UserIlluminantDocumentData _value;

		/// <summary>
		/// 表示文字列．
		/// </summary>
		private string _name;

		/// <summary>
		/// UserIlluminantItemのコンストラクタ．
		/// </summary>
		public UserIlluminantItem()
		{
			this.Name = string.Empty;
			// The default item carries no user illuminant, so readers of Value must handle null.
			this.Value = null;
		}

		/// <summary>
		/// UserIlluminantItemのコンストラクタ．
		/// </summary>
		/// <param name="value">ユーザー定義光源．</param>
		/// <param name="name">表示文字列．</param>
		public UserIlluminantItem(UserIlluminantDocumentData value, string name)
		{
			// The reference is kept, not copied, so the item shares the document data with the
			// caller.
			this.Value = value;
			this.Name = name;
		}

		/// <summary>
		/// ユーザー定義光源観測条件．
		/// </summary>
		public UserIlluminantDocumentData Value
		{
			get
			{
				return this._value;
			}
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
