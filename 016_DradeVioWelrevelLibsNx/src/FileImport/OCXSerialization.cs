/*
 * Reads one fixed-layout block of binary fields from a mes file stream into a new OCXSerialization
 * object, which holds version numbers, a header rectangle, pen and brush settings, and several
 * ids. Pen and brush values go into the nested TagLogPen and LogBrush objects. BinaryReader reads
 * little-endian, and the fields are read one after another with no markers, so the order of the
 * reads is the file layout. The caller's fileVersionNum decides whether six trailing fields are
 * present. Any read failure is logged and turns into a null result, with the stream left wherever
 * the failing read stopped.
 */
using System;
using System.IO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// OCXストレージ格納データクラス
    /// </summary>
    public class OCXSerialization
    {
        /// <summary>
        /// タブカウント値
        /// </summary>
        public int tabCountValue { get; set; }

        /// <summary>
        /// ペン情報クラス
        /// </summary>
        public int pen { get; set; }

        /// <summary>
        /// アプリバージョンID
        /// </summary>
        public ushort majorVersionNo { get; set; }
        /// <summary>
        /// マイナードバージョン番号
        /// </summary>
        public ushort minorVersionNo { get; set; }
        /// <summary>
        /// 枠左辺
        /// </summary>
        public int rectHeaderLeft { get; set; }
        /// <summary>
        /// 枠上辺
        /// </summary>
        public int rectHeaderTop { get; set; }
        /// <summary>
        /// 枠右辺
        /// </summary>
        public int rectHeaderRight { get; set; }
        /// <summary>
        /// 枠下辺
        /// </summary>
        public int rectHeaderBottom { get; set; }
        /// <summary>
        /// ペン属性構造体
        /// </summary>
        public TagLogPen tagLogPen { get; set; }
        /// <summary>
        /// ブラシ
        /// </summary>        
        public int brush { get; set; }
        /// <summary>
        /// ブラシ属性構造体
        /// </summary>
        public LogBrush logBrush { get; set; }
        /// <summary>
        /// コンフィグファイルの内のカラーID
        /// </summary>
        public int colorId { get; set; }
        /// <summary>
        /// インターフェースID
        /// </summary>
        public int interfaceId { get; set; }
        /// <summary>
        /// グループID
        /// </summary>
        public int groupId { get; set; }
        /// <summary>
        /// 最大値
        /// </summary>
        public int max { get; set; }
        /// <summary>
        /// 最小値
        /// </summary>
        public int min { get; set; }
        /// <summary>
        /// 算術
        /// </summary>
        public int mean { get; set; }
        /// <summary>
        /// 標準偏差
        /// </summary>
        public int stdDev { get; set; }
        /// <summary>
        /// レンジ
        /// </summary>
        public int range { get; set; }
        /// <summary>
        /// 全部
        /// </summary>
        public int allStat { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OCXSerialization()
        {
            // Both nested objects must exist before getOCXSerialization writes pen and brush
            // fields into them. Without this, the first pen read would throw and the whole block
            // would come back as null.
            logBrush = new LogBrush();
            tagLogPen = new TagLogPen();
        }

        /// <summary>
        /// OCXストレージ格納データ設定
        /// </summary>
        /// <param name="mesFileDataStream">mesファイルのストリーム</param>
        /// <returns>OCXストレージ格納データを返却する。</returns>
        public OCXSerialization getOCXSerialization(BinaryReader mesFileDataStream, int fileVersionNum)
        {
            // The result is a fresh object, not this instance. The instance on which the method is
            // called only serves to reach the method, and its own properties are never filled.
            OCXSerialization ocxSerialization = null;

            string errorMessage = string.Empty;
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                ocxSerialization = new OCXSerialization();

                // Everything up to groupId takes 72 bytes. That is one 4-byte count, two 2-byte
                // version numbers, four 4-byte rectangle sides, a 4-byte pen handle, the 16-byte
                // pen, a 4-byte brush handle, the 12-byte brush and three 4-byte ids. Inserting,
                // removing or reordering a read shifts every later field and every later reader of
                // the stream.
                ocxSerialization.tabCountValue = mesFileDataStream.ReadInt32();
                // The two version numbers are read as 2-byte unsigned values. Reading either as
                // Int32 would swallow the other and misalign the rest of the block.
                ocxSerialization.majorVersionNo = mesFileDataStream.ReadUInt16();
                ocxSerialization.minorVersionNo = mesFileDataStream.ReadUInt16();
                ocxSerialization.rectHeaderLeft = mesFileDataStream.ReadInt32();
                ocxSerialization.rectHeaderTop = mesFileDataStream.ReadInt32();
                ocxSerialization.rectHeaderRight = mesFileDataStream.ReadInt32();
                ocxSerialization.rectHeaderBottom = mesFileDataStream.ReadInt32();
                ocxSerialization.pen = mesFileDataStream.ReadInt32();
                // The pen block holds style, the two point values and color, and the brush block
                // below holds style, color and hatch. Both use exactly the property order of their
                // classes.
                ocxSerialization.tagLogPen.lopnStyle = mesFileDataStream.ReadUInt32();
                ocxSerialization.tagLogPen.pointX = mesFileDataStream.ReadInt32();
                ocxSerialization.tagLogPen.pointY = mesFileDataStream.ReadInt32();
                ocxSerialization.tagLogPen.lopnColor = mesFileDataStream.ReadUInt32();
                ocxSerialization.brush = mesFileDataStream.ReadInt32();
                ocxSerialization.logBrush.lbStyle = mesFileDataStream.ReadUInt32();
                ocxSerialization.logBrush.lbColor = mesFileDataStream.ReadUInt32();
                ocxSerialization.logBrush.lbHatch = mesFileDataStream.ReadUInt32();
                ocxSerialization.colorId = mesFileDataStream.ReadInt32();
                ocxSerialization.interfaceId = mesFileDataStream.ReadInt32();
                ocxSerialization.groupId = mesFileDataStream.ReadInt32();

                //4.8.0以下ではBucs:Colorsの相対色度値拡張の項目は書かなく、4.8.0以上では書きます。
                //Bucs:Colorsの相対色度値拡張
                if (fileVersionNum >= 2300000)
                {
                    // These six statistics add 24 bytes, for 96 in total. For file versions below
                    // 2300000 they are not read and keep their default of 0, and the next reader
                    // starts right after groupId.
                    ocxSerialization.max = mesFileDataStream.ReadInt32();
                    ocxSerialization.min = mesFileDataStream.ReadInt32();
                    ocxSerialization.mean = mesFileDataStream.ReadInt32();
                    ocxSerialization.stdDev = mesFileDataStream.ReadInt32();
                    ocxSerialization.range = mesFileDataStream.ReadInt32();
                    ocxSerialization.allStat = mesFileDataStream.ReadInt32();
                }
            }
            catch (Exception ex)
            {
                // The message is built from the message key, the exception's message and its stack
                // trace. It is logged under the same key with a fixed number, and the exception is
                // not rethrown.
                errorMessage = "mes_014"; //mes_014=下記の例外の名前が発生しました。
                errorMessage = errorMessage + "\r\n" + "[エラー]:" + ex.Message + "\r\n" + "[スタック]:" + ex.StackTrace + "\r\n";
                TheLogger.Error("[function]:" + methodName + errorMessage, "mes_014"
                    , "Exception", 269);//例外発生。
                // Null tells the caller that the block could not be read. Fields read before the
                // failure are dropped, and the stream position is not restored.
                ocxSerialization = null;
            }

            // When the read succeeds, the stream sits at the first byte after this block, either
            // 72 or 96 bytes past where it started, ready for the next section reader.
            return ocxSerialization;
        }
    }

    /// <summary>
    /// ブラシ属性構造体
    /// </summary>
    public class LogBrush
    {
        /// <summary>
        /// スタイル
        /// </summary>
        public uint lbStyle { get; set; }
        /// <summary>
        /// 色
        /// </summary>
        public uint lbColor { get; set; }
        /// <summary>
        /// ハッチスタイル
        /// </summary>
        public uint lbHatch { get; set; }
    }

    /// <summary>
    /// ペン属性構造体
    /// </summary>
    public class TagLogPen
    {
        /// <summary>
        /// スタイル
        /// </summary>
        public uint lopnStyle { get; set; }
        /// <summary>
        /// 幅
        /// </summary>
        public int pointX { get; set; }
        /// <summary>
        /// 高さ
        /// </summary>
        public int pointY { get; set; }
        /// <summary>
        /// 色
        /// </summary>
        public uint lopnColor { get; set; }
    }
}
