/*
 * Reads one measurement-point picture object from a mes file stream. It first reads the
 * drawing-object part shared with DrawOleObj, then the mark's size, color and number, and then an
 * embedded image object. The reads must follow the file layout in this order. Any exception is
 * logged and gives a null result.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    ///  測色ポイント位置情報の図形の構造体
    /// </summary>
    public class PictureViewer : DrawOleObj
    {
        /// <summary>
        ///  測色ポイント位置情報の図形の構造体
        /// </summary>
        public DrawOleObj drawOleObj { get; set; }
        /// <summary>
        ///  印の大きさを格納する
        /// </summary>
        public int markSize { get; set; }
        /// <summary>
        ///  印の色を格納する
        /// </summary>
        public uint markColor { get; set; }
        /// <summary>
        /// 印の番号
        /// </summary>
        public int markId { get; set; }
        /// <summary>
        ///  画像の図形の構造体
        /// </summary>
        public DrawOleImageObj drawOleImageObj { get; set; }

        /// <summary>
        /// 測色ポイント位置情報の図形の構造体のオブジェクト設定
        /// </summary>
        /// <param name="mesFileDataStream">mesファイルのストリーム</param>
        /// <param name="encode">文字コード種別エンコード</param>
        /// <returns>測色ポイント位置情報の図形の構造体を返却する。</returns>
        public PictureViewer getPictureViewer(BinaryReader mesFileDataStream, int encode)
        {
            PictureViewer pictureViewer = null;
            string errorMessage = string.Empty;
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                pictureViewer = new PictureViewer();
                //描画オブジェクト共通部分読み込み
                pictureViewer.drawOleObj = this.getDrawOleObj(mesFileDataStream);
                // Mark size, color and number take 12 bytes, read directly after the shared part.
                pictureViewer.markSize = mesFileDataStream.ReadInt32();
                pictureViewer.markColor = mesFileDataStream.ReadUInt32();
                pictureViewer.markId = mesFileDataStream.ReadInt32();

                DrawOleImageObj drawOleImageObj = new DrawOleImageObj();
                // The encoding number is passed on only to the image reader, since nothing else
                // read here uses it. If the image read fails, the result depends on
                // getDrawOleImageObj, which is not part of this method.
                pictureViewer.drawOleImageObj = drawOleImageObj.getDrawOleImageObj(mesFileDataStream, encode);
            }
            catch (Exception ex)
            {
                errorMessage = "mes_014"; //mes_014=下記の例外の名前が発生しました。
                errorMessage = errorMessage + "\r\n" + "[エラー]:" + ex.Message + "\r\n" + "[スタック]:" + ex.StackTrace + "\r\n";
                TheLogger.Error("[function]:" + methodName + errorMessage, "mes_014"
                    , "Exception", 105);//例外発生。
                // On any failure the partly read viewer is dropped, and the stream is left
                // wherever the failing read stopped.
                pictureViewer = null;
            }

            return pictureViewer;
        }

    }
}
