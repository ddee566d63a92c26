using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor {
	/// <summary>
	/// ジョブ用画像の情報.
	/// </summary>
	public class JobImage {
		/// <summary>
		/// 画像ファイルの幅
		/// </summary>
		public const int IMAGE_SIZE_WIDTH = 240;
		/// <summary>
		/// 画像ファイルの高さ
		/// </summary>
		public const int IMAGE_SIZE_HEIGHT = 128;
		/// <summary>
		/// 画像ホールダー番号を設定しない場合の数値
		/// </summary>
		public const int IMAGE_NUM_NONE = 10;

		/// <summary>
		/// 本体内画像ホルダ番号 - 0～9
		/// </summary>
		private int imageNum;
		/// <summary>
		/// 画像名 - 　ここで指定する値ではなく、保存される画像ファイル名が優先する
		/// </summary>
		private string imageName;
		/// <summary>
		/// 画像ファイル
		/// </summary>
		private readonly Bitmap image;

        /// <summary>
        /// The bitmap is held by reference, and this class never disposes it.
        /// </summary>
        public JobImage(int imgNum, string imageName, Bitmap image) {
			this.ImageNum = imgNum;
			this.ImageName = imageName;
			this.image = image;
		}

		public int ImageNum { get => imageNum; set => imageNum = value; }
		public string ImageName { get => imageName; set => imageName = value; }
        public Bitmap Image { get => image; }
    }
}
