namespace DradeVio.Welrevel.Libs.Sensor {
	/// <summary>
	/// ジョブデータ情報クラス.
	/// </summary>
	public class JobCapability {

		/// <summary>
		/// All flags default to false and all counts to 0 until they are set.
		/// </summary>
		public JobCapability() {

		}

		/// <summary>
		/// 絶対値が選択可能かどうかを取得または設定する.
		/// </summary>
		public bool SetAbsolute { get; set; }

		/// <summary>
		/// ターゲット保護の設定の変更が可能かどうかを取得または設定する.
		/// </summary>
		public bool SetProtectedTarget { get; set; }

		/// <summary>
		/// ホルダストレージの専用エリアへターゲットを上書きできるかどうかを取得または設定する.
		/// </summary>
		public bool WriteTargetToDedicatedArea { get; set; }

		/// <summary>
		/// Specular成分を含んだターゲットで計測するかどうかを取得または設定する.
		/// </summary>
		public bool UseSpecularComponent { get; set; }

		/// <summary>
		/// ジョブに登録できる画像ファイルの最大件数を取得または設定する.
		/// </summary>
		public int ImageMaxCount { get; set; }

		/// <summary>
		/// ジョブに登録できるステップ数の最大件数を取得または設定する.
		/// </summary>
		public int StepMaxCount { get; set; }

		/// <summary>
		/// ターゲットを上書きできる番号の開始番号を取得または設定する.
		/// </summary>
		public int JobTargetStartNumber { get; set; }

		/// <summary>
		/// ジョブファイルの拡張子を取得または設定する.
		/// このプロパティが参照されるのは、標準ローカライズ対象領域以外からセンサー用共有フォルダに
		/// ジョブファイルを入れる際にファイル名の拡張子をセットするときだけである.
		/// </summary>
		public string JobFileExtension { get; set; }

	}
}
