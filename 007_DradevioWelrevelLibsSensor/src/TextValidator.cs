namespace DradeVio.Welrevel.Libs.Sensor {
	/// <summary>
	/// 文字列入力時の検証情報クラス.
	/// </summary>
	public class TextValidator {

		/// <summary>
		/// -1 marks a length bound as unset.
		/// </summary>
		public TextValidator() {
			MinLength = -1;
			MaxLength = -1;
		}

		/// <summary>
		/// 文字列の最小長を取得または設定する.
		/// </summary>
		public int MinLength { get; set; }

		/// <summary>
		/// 文字列の最大長を取得または設定する.
		/// </summary>
		public int MaxLength { get; set; }

		/// <summary>
		/// 使用できる文字の正規表現を取得または設定する.
		/// </summary>
		public string UsableCharactorsPattern { get; set; }

	}
}
