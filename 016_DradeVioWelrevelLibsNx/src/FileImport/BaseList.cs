/*
 * Reads one background pattern record from a binary stream into a fresh BaseList: a string, a
 * counted list of BaseData, two strings, a second counted list and a string. For file versions of
 * 2100000 or higher, a string, a third counted list and a final string follow. Strings come from
 * MesFileData.getStringData and list elements from BaseData.getBaseData, all using the same
 * reader, so each read depends on the previous one leaving the stream exactly at the next field.
 * Any failure yields null rather than a partly filled object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using DradeVio.Welrevel.Libs.Infrastructure;
using static DradeVio.Welrevel.Libs.Nx.NxSystemDef;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public class BaseList
    {
        #region メンバ変数

        /// <summary>
        /// Fields are filled in declaration order by getBaseList; for versions below 2100000, tag5,
        /// baseData3 and tag6 are never assigned and stay null.
        /// </summary>
        private String tag1_;
        private List<BaseData> baseData1_;
        private String tag2_;
        private String tag3_;
        private List<BaseData> baseData2_;
        private String tag4_;
        private String tag5_;
        private List<BaseData> baseData3_;
        private String tag6_;

        #endregion

        #region アクセサ

        public String tag1
        {
            get { return tag1_; }
            set { tag1_ = value; }
        }

        public List<BaseData> baseData1
        {
            get { return baseData1_; }
            set { baseData1_ = value; }
        }

        public String tag2
        {
            get { return tag2_; }
            set { tag2_ = value; }
        }

        public String tag3
        {
            get { return tag3_; }
            set { tag3_ = value; }
        }

        public List<BaseData> baseData2
        {
            get { return baseData2_; }
            set { baseData2_ = value; }
        }

        public String tag4
        {
            get { return tag4_; }
            set { tag4_ = value; }
        }

        public String tag5
        {
            get { return tag5_; }
            set { tag5_ = value; }
        }

        public List<BaseData> baseData3
        {
            get { return baseData3_; }
            set { baseData3_ = value; }
        }

        public String tag6
        {
            get { return tag6_; }
            set { tag6_ = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 背景パターンデータを取得する
        /// </summary>
        /// <param name="mesFileDataStream"></param>
        /// <param name="fileVersionNum"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public BaseList getBaseList(BinaryReader mesFileDataStream, int fileVersionNum, int encode)
        {
            // The receiver's own fields are not touched: a new instance is built and returned, so
            // any BaseList, even a throwaway one, can be used to call this.
            BaseList result = null;
            String errMsg = string.Empty;
            string thisMethodName = MethodBase.GetCurrentMethod().Name;
            
            try
            {
                result = new BaseList();

                //tag1
                result.tag1 = MesFileData.getStringData(mesFileDataStream, encode);

                //baseData1
                int baseData1Count = mesFileDataStream.ReadInt32();
                // The count is the 32-bit little-endian int read just before; a zero or negative
                // count skips the loop and leaves an empty list, not null.
                result.baseData1 = new List<BaseData>();
                for (int i = 0; i < baseData1Count; i++)
                {
                    BaseData baseData = new BaseData();
                    // getBaseData is called on a throwaway instance whose result replaces it; a
                    // null return means that element failed to parse.
                    baseData = baseData.getBaseData(mesFileDataStream, fileVersionNum, encode);
                    if (null == baseData)
                    {
                        errMsg = Properties.Resources.STRID_NX_MESFILECONV_ERR_067;
                        result = null;
                        // Returns null at once without logging here, leaving the reader partway
                        // through the record, so its position no longer marks a record boundary.
                        return result;
                    }
                    else
                    {
                        result.baseData1.Add(baseData);
                    }
                }

                //tag2
                result.tag2 = MesFileData.getStringData(mesFileDataStream, encode);

                //tag3
                result.tag3 = MesFileData.getStringData(mesFileDataStream, encode);

                //baseData2
                int baseData2Count = mesFileDataStream.ReadInt32();
                result.baseData2 = new List<BaseData>();
                for (int i = 0; i < baseData2Count; i++)
                {
                    BaseData baseData = new BaseData();
                    baseData = baseData.getBaseData(mesFileDataStream, fileVersionNum, encode);
                    if (null == baseData)
                    {
                        errMsg = Properties.Resources.STRID_NX_MESFILECONV_ERR_068;
                        result = null;
                        return result;
                    }
                    else
                    {
                        result.baseData2.Add(baseData);
                    }
                }

                //tag4
                result.tag4 = MesFileData.getStringData(mesFileDataStream, encode);
                // Older files end after tag4, while at or above this version three more fields
                // follow. For example, 2099999 stops after tag4 and 2100000 reads tag5, baseData3
                // and tag6; reading these from an older file would consume bytes belonging to
                // whatever comes next in the stream.
                if (2100000 <= fileVersionNum)
                {
                    //tag5
                    result.tag5 = MesFileData.getStringData(mesFileDataStream, encode);

                    //baseData3
                    int baseData3Count = mesFileDataStream.ReadInt32();
                    result.baseData3 = new List<BaseData>();
                    for (int i = 0; i < baseData3Count; i++)
                    {
                        BaseData baseData = new BaseData();
                        baseData = baseData.getBaseData(mesFileDataStream, fileVersionNum, encode);
                        if (null == baseData)
                        {
                            errMsg = Properties.Resources.STRID_NX_MESFILECONV_ERR_069;
                            result = null;
                            return result;
                        }
                        else
                        {
                            result.baseData3.Add(baseData);
                        }
                    }

                    //tag6
                    result.tag6 = MesFileData.getStringData(mesFileDataStream, encode);
                }

            }
            catch (Exception e)
            {
                // Covers exceptions from the reader, such as EndOfStreamException on a truncated
                // stream, and any thrown by the helper calls; the message and stack trace are
                // logged with the method name and null is returned.
                errMsg = Properties.Resources.STRID_NX_MESFILECONV_ERR_108;
                errMsg += LOG_PREFIX_THREE_SPACE + e.Message + LOG_POSTFIX_COMMA_SPACE +
                    LOG_STACKTRACE + e.StackTrace + LOG_POSTFIX_BRACKET;
                TheLogger.Error(LOG_PREFIX_COLON_SPACE + thisMethodName + errMsg);
                result = null;
            }
            
            return result;
        }

        #endregion
    }
}
