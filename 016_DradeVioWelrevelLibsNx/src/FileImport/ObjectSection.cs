using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    ///  オブジェクトごとの描画情報で構成されるリスト
    /// </summary>
    public class ObjectSection
    {
        /// <summary>
        /// ビットマップとベクトル描画オブジェクトで構成されるクラスのリスト
        /// </summary>
        public List<Canvas> canvasList { get; set; }
        /// <summary>
        /// フォント名称长
        /// </summary>
        protected int FIfFaceNameLength;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ObjectSection()
        {
            // This is the fixed length of a font face name field.
            FIfFaceNameLength = 32;
            canvasList = new List<Canvas>();
        }
    }
}
