/*
 * Defines plain data classes for 3D drawing settings, labels, list settings and list sort entries,
 * where Label and ListManager can each read themselves from a binary stream through a
 * BinaryReader. Reading is strictly sequential: every field is taken in a fixed order, integers
 * with fixed-width little-endian reads and strings through MesFileData.getStringData using the
 * caller's code page number. Both readers fill a fresh instance rather than the receiver, and on
 * any exception they log it through TheLogger and return null, so callers must check for null. On
 * failure the stream stays wherever the failing read stopped. ListManager's layout depends on the
 * file version number, and Label's layout depends on the interface ID.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Diagnostics;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// 3Dの描画に関する情報
    /// </summary>
    public class S3DSetting
    {
        /// <summary>
        /// カラー表示フラグ
        /// </summary>
        int iColor;
        /// <summary>
        /// Kept as a plain int with no range check, and no reader here fills S3DSetting, so its
        /// values only come from whoever sets the properties.
        /// </summary>
        public int color
        {
            get { return iColor; }
            set { iColor = value; }
        }
        /// <summary>
        /// ワイヤーフレーム表示フラグ
        /// </summary>
        int iWireframe;
        public int wireframe
        {
            get { return iWireframe; }
            set { iWireframe = value; }
        }
        /// <summary>
        /// 画素数
        /// </summary>
        int iDencity;
        public int dencity
        {
            get { return iDencity; }
            set { iDencity = value; }
        }
        /// <summary>
        /// 透過度合い
        /// </summary>
        int iTransparent;
        public int transparent
        {
            get { return iTransparent; }
            set { iTransparent = value; }
        }
    }

    /// <summary>
    /// ラベル情報を保持するクラス
    /// </summary>
    public class Label : DrawOleObj
    {
        /// <summary>
        /// Label both derives from DrawOleObj and holds a separate DrawOleObj here; getLabel stores
        /// the result of this.getDrawOleObj in this field.
        /// </summary>
        DrawOleObj drawOleObj_;
        /// <summary>
        /// OLEオブジェクト情報
        /// </summary>
        public DrawOleObj drawOleObj
        {
            get { return drawOleObj_; }
            set { drawOleObj_ = value; }
        }

        /// <summary>
        /// 項目名
        /// </summary>
        string itemName_;
        public string itemName
        {
            get { return itemName_; }
            set { itemName_ = value; }
        }

        /// <summary>
        /// 文字色
        /// </summary>
        int stringColor_;
        public int stringColor
        {
            get { return stringColor_; }
            set { stringColor_ = value; }
        }

        /// <summary>
        /// 枠色
        /// </summary>
        int frameColor_;
        public int frameColor
        {
            get { return frameColor_; }
            set { frameColor_ = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        int bkColor_;
        public int bkColor
        {
            get { return bkColor_; }
            set { bkColor_ = value; }
        }

        /// <summary>
        /// 塗りなしフラグ
        /// </summary>
        short noneFill_;
        /// <summary>
        /// The flags in this class are 2-byte shorts read with ReadInt16, while colors and sizes
        /// are 4-byte ints, so changing a field's type shifts every later read.
        /// </summary>
        public short noneFill
        {
            get { return noneFill_; }
            set { noneFill_ = value; }
        }

        /// <summary>
        /// 区切り文字
        /// </summary>
        string delimiString_;
        public string delimiString
        {
            get { return delimiString_; }
            set { delimiString_ = value; }
        }

        /// <summary>
        /// 項目名表示フラグ
        /// </summary>
        short hasItemName_;
        public short hasItemName
        {
            get { return hasItemName_; }
            set { hasItemName_ = value; }
        }

        /// <summary>
        /// 項目データ表示フラグ
        /// </summary>
        short hasItemVal_;
        public short hasItemVal
        {
            get { return hasItemVal_; }
            set { hasItemVal_ = value; }
        }

        /// <summary>
        /// 枠線太さ
        /// </summary>
        int frameSize_;
        public int frameSize
        {
            get { return frameSize_; }
            set { frameSize_ = value; }
        }

        /// <summary>
        /// 枠線無しフラグ
        /// </summary>
        short noneFrame_;
        public short noneFrame
        {
            get { return noneFrame_; }
            set { noneFrame_ = value; }
        }

        /// <summary>
        /// ラベル表示モード
        /// </summary>
        short numericalMode_;
        public short numericalMode
        {
            get { return numericalMode_; }
            set { numericalMode_ = value; }
        }

        /// <summary>
        /// フォント
        /// </summary>
        GraphFont labelFont_;
        public GraphFont labelFont
        {
            get { return labelFont_; }
            set { labelFont_ = value; }
        }

        /// <summary>
        /// フォントサイズ
        /// </summary>
        int labelFontSize_;
        public int labelFontSize
        {
            get { return labelFontSize_; }
            set { labelFontSize_ = value; }
        }

        /// <summary>
        /// テキスト配置
        /// </summary>
        int textAlign_;
        public int textAlign
        {
            get { return textAlign_; }
            set { textAlign_ = value; }
        }

        /// <summary>
        /// Filled only when getLabel is called with MesFileData.FIfIdLabel2; for any other
        /// interface ID it stays null.
        /// </summary>
        DrawOleLabelObj drawOleLabelObj_;
        /// <summary>
        /// OLEオブジェクト情報ラベル専用
        /// </summary>
        public DrawOleLabelObj drawOleLabelObj
        {
            get { return drawOleLabelObj_; }
            set { drawOleLabelObj_ = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Label()
        {
            // The font must exist before getLabel assigns its members one by one; without it those
            // assignments would throw NullReferenceException.
            this.labelFont = new GraphFont();
        }

        /// <summary>
        /// ラベル取得
        /// </summary>
        /// <param name="mesFileDataStream">読込んでいるストリーム</param>
        /// <param name="encode">内部文字列に使用するエンコード</param>
        /// <param name="interfaceId">取得しているデータのインターフェースID</param>
        /// <returns>ラベルインスタンス</returns>
        public Label getLabel(BinaryReader mesFileDataStream, int encode, int interfaceId)
        {
            // Stays null if construction fails, and is reset to null in the catch, so null is the
            // only failure signal to the caller.
            Label label = null;
            string log = string.Empty;
            // Used only as a prefix in the error log.
            string functionName = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Fields go into a new Label, not this one, so the caller must use the returned
                // object.
                label = new Label();

                // The OLE object block comes first in the record, and the item name string follows
                // it; swapping these reads would misalign everything after.
                label.drawOleObj = this.getDrawOleObj(mesFileDataStream);
                label.itemName = MesFileData.getStringData(mesFileDataStream, encode);
                // After the item name come three 4-byte colors (12 bytes), a 2-byte fill flag, the
                // delimiter string, two 2-byte display flags, a 4-byte frame size and two 2-byte
                // values.
                label.stringColor = mesFileDataStream.ReadInt32();
                label.frameColor = mesFileDataStream.ReadInt32();
                label.bkColor = mesFileDataStream.ReadInt32();
                label.noneFill = mesFileDataStream.ReadInt16();
                label.delimiString = MesFileData.getStringData(mesFileDataStream, encode);
                label.hasItemName = mesFileDataStream.ReadInt16();
                label.hasItemVal = mesFileDataStream.ReadInt16();
                label.frameSize = mesFileDataStream.ReadInt32();
                label.noneFrame = mesFileDataStream.ReadInt16();
                label.numericalMode = mesFileDataStream.ReadInt16();

                // Label Font情報
                label.labelFont.lfHeight = mesFileDataStream.ReadInt32();
                label.labelFont.lfWidth = mesFileDataStream.ReadInt32();
                label.labelFont.lfEscapement = mesFileDataStream.ReadInt32();
                label.labelFont.lfOrientation = mesFileDataStream.ReadInt32();
                label.labelFont.lfWeight = mesFileDataStream.ReadInt32();
                label.labelFont.lfItalic = mesFileDataStream.ReadByte();
                label.labelFont.lfUnderline = mesFileDataStream.ReadByte();
                label.labelFont.lfStrikeOut = mesFileDataStream.ReadByte();
                label.labelFont.lfCharSet = mesFileDataStream.ReadByte();
                label.labelFont.lfOutPrecision = mesFileDataStream.ReadByte();
                label.labelFont.lfClipPrecision = mesFileDataStream.ReadByte();
                label.labelFont.lfQuality = mesFileDataStream.ReadByte();
                label.labelFont.lfPitchAndFamily = mesFileDataStream.ReadByte();
                // Exactly FIfFaceNameLength bytes are decoded with the given code page and are not
                // trimmed here, so padding bytes stay in the string. An unsupported code page
                // throws and ends in the catch, while a short stream makes ReadBytes return fewer
                // bytes and the next ReadInt32 throws instead.
                label.labelFont.lfFaceName = Encoding.GetEncoding(encode).GetString(mesFileDataStream.ReadBytes(FIfFaceNameLength));
                label.labelFontSize = mesFileDataStream.ReadInt32();
                label.textAlign = mesFileDataStream.ReadInt32();

                // Label Font情報はOLEオブジェクト情報とは別に保持する情報があるので丸め込まず、外出ししてあります
                if (interfaceId == MesFileData.FIfIdLabel2)
                {
                    DrawOleLabelObj drawOleLabelObj = new DrawOleLabelObj();
                    label.drawOleLabelObj = drawOleLabelObj.getDrawOleLabelObj(mesFileDataStream);
                }
            }
            catch (Exception exception)
            {
                log = " Exception occurred.";
                log = log + " Message: " + exception.Message +
                        " StackTrace: " + exception.StackTrace +
                        Environment.NewLine;
                TheLogger
                    .Error("[Label] " + functionName + log);
                // Discards the partly filled label.
                label = null;
            }

            return label;
        }
    }

    /// <summary>
    /// 一覧機能の設定情報を保持するクラス
    /// </summary>
    public class ListManager
    {
        /// <summary>
        /// アイコンファイルパス
        /// </summary>
        string activeIconString_;
        /// <summary>
        /// The icon path string is the first item in the list settings record.
        /// </summary>
        public string activeIconString
        {
            get { return activeIconString_; }
            set { activeIconString_ = value; }
        }

        /// <summary>
        /// アイコンID
        /// </summary>
        int activeIconParam_;
        public int activeIconParam
        {
            get { return activeIconParam_; }
            set { activeIconParam_ = value; }
        }

        /// <summary>
        /// 測定点計数
        /// </summary>
        int targetListCount_;
        public int targetListCount
        {
            get { return targetListCount_; }
            set { targetListCount_ = value; }
        }

        /// <summary>
        /// 測定値計数
        /// </summary>
        int sampleListCount_;
        public int sampleListCount
        {
            get { return sampleListCount_; }
            set { sampleListCount_ = value; }
        }

        /// <summary>
        /// Left at 0 when the file version is below the threshold in getListManager.
        /// </summary>
        int searchListCount_;

        /// <summary>
        /// 検索一覧件数
        /// </summary>
        public int searchListCount
        {
            get { return searchListCount_; }
            set { searchListCount_ = value; }
        }

        /// <summary>
        /// ソート条件リスト
        /// </summary>
        List<ListManagerSort> sortList_;
        public List<ListManagerSort> sortList
        {
            get { return sortList_; }
            set { sortList_ = value; }
        }
        
        int defaultSearchConditionValue_;

        /// <summary>
        /// 検索条件のデフォルト値
        /// 1 : Point No.
        /// 2 : Calib. Data No.
        /// 3 : Memory No.
        /// </summary>
        public int defaultSearchConditionValue
        {
            get { return defaultSearchConditionValue_; }
            set { defaultSearchConditionValue_ = value; }
        }

        /// <summary>
        /// For example, a version of 2100000 or higher reads searchListCount after sampleListCount
        /// and defaultSearchConditionValue after the sort list, while 2000000 skips both and leaves
        /// them 0. The reads must keep this interleaved order.
        /// </summary>
        public ListManager getListManager(BinaryReader mesFileDataStream, int fileVersionNum, int encode)
        {
            ListManager listManager = null;
            string log = string.Empty;
            string functionName = MethodBase.GetCurrentMethod().Name;
            try
            {
                listManager = new ListManager();

                listManager.activeIconString = MesFileData.getStringData(mesFileDataStream, encode);
                listManager.activeIconParam = mesFileDataStream.ReadInt32();
                listManager.targetListCount = mesFileDataStream.ReadInt32();
                listManager.sampleListCount = mesFileDataStream.ReadInt32();

                // ver 2.1で追加された項目
                if (fileVersionNum >= 2100000)
                {
                    listManager.searchListCount = mesFileDataStream.ReadInt32();
                }

                // A count of zero or a negative count gives an empty list because the loop never
                // runs. A count larger than the stream holds makes a read throw, which is caught
                // and returns null.
                int iSortListNum = mesFileDataStream.ReadInt32();
                // On success sortList is always a non-null list, even with no entries.
                listManager.sortList = new List<ListManagerSort>();
                for (int i = 0; i < iSortListNum; i++)
                {
                    ListManagerSort sort = new ListManagerSort();
                    // Each entry is a string followed by a 4-byte number, read in that order.
                    sort.sortString = MesFileData.getStringData(mesFileDataStream, encode);
                    sort.sortNumber = mesFileDataStream.ReadInt32();
                    listManager.sortList.Add(sort);
                }

                // ver 2.1で追加された項目
                if (fileVersionNum >= 2100000)
                {
                    // Read only after the whole sort list. The values 1 to 3 in the property
                    // comment are not checked here, so any int is stored.
                    listManager.defaultSearchConditionValue = mesFileDataStream.ReadInt32();
                }
            }
            catch (Exception exception)
            {
                log = " Exception occurred.";
                log = log + " Message: " + exception.Message +
                        " StackTrace: " + exception.StackTrace +
                        Environment.NewLine;
                TheLogger
                    .Error("[ListManager] " + functionName + log);
                // Drops the partly read settings so a truncated record is never returned.
                listManager = null;
            }

            return listManager;
        }
    }

    /// <summary>
    /// 一覧ソート情報を保持するクラス
    /// </summary>
    public class ListManagerSort
    {
        /// <summary>
        /// ソート文字列
        /// </summary>
        string sortString_;
        /// <summary>
        /// Paired with sortNumber; both are read together per entry in getListManager.
        /// </summary>
        public string sortString
        {
            get { return sortString_; }
            set { sortString_ = value; }
        }

        /// <summary>
        /// ソート番号
        /// </summary>
        int sortNumber_;
        public int sortNumber
        {
            get { return sortNumber_; }
            set { sortNumber_ = value; }
        }
    }

}
