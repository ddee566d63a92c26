/*
 * Parses an image header and its pixel bytes from a binary stream into a new Bitmap: a fixed
 * sequence of integer header fields, then one optional 32-bit colour-table value, then exactly
 * SizeImage bytes of image data. GetBitmap reads each field with BinaryReader in little-endian
 * order and passes the bulk bytes to ReadImageBytes, which reads in bounded chunks and fails on a
 * short stream. Any exception, including a truncated stream, is logged and turned into a null
 * result, so callers only need to check for null.
 */
using System;
using System.Reflection;
using System.IO;
using DradeVio.Welrevel.Libs.Infrastructure;
using static DradeVio.Welrevel.Libs.Nx.NxSystemDef;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public class Bitmap
    {
        private enum CRLUESD
        {
            Off = 0,
            On,
        }

        #region メンバ変数

        private uint tag_;
        private ushort type_;
        private uint size_;
        private ushort reserved1_;
        private ushort reserved2_;
        private uint offBits_;
        private uint dataSize_;
        private int width_;
        private int height_;
        private ushort planes_;
        private ushort bitCount_;
        private uint compression_;
        private uint sizeImage_;
        private int xPelsPerMeter_;
        private int yPelsPerMeter_;
        private uint clrUsed_;
        private uint clrImportant_;
        /// <summary>
        /// Holds a single 32-bit value; it stays 0 when GetBitmap skips the read because the
        /// computed colour count exceeds 256.
        /// </summary>
        private uint rgbQuad_;
        private byte[] bitMapImage_;

        #endregion

        #region アクセサ

        public UInt32 Tag
        {
            get { return tag_; }
            set { tag_ = value; }
        }

        public ushort Type
        {
            get { return type_; }
            set { type_ = value; }
        }

        public uint Size
        {
            get { return size_; }
            set { size_ = value; }
        }

        public ushort Reserved1
        {
            get { return reserved1_; }
            set { reserved1_ = value; }
        }

        public ushort Reserved2
        {
            get { return reserved2_; }
            set { reserved2_ = value; }
        }

        public uint OffBits
        {
            get { return offBits_; }
            set { offBits_ = value; }
        }

        public uint DataSize
        {
            get { return dataSize_; }
            set { dataSize_ = value; }
        }

        public int Width
        {
            get { return width_; }
            set { width_ = value; }
        }

        public int Height
        {
            get { return height_; }
            set { height_ = value; }
        }

        public ushort Planes
        {
            get { return planes_; }
            set { planes_ = value; }
        }

        public ushort BitCount
        {
            get { return bitCount_; }
            set { bitCount_ = value; }
        }

        public uint Compression
        {
            get { return compression_; }
            set { compression_ = value; }
        }

        public uint SizeImage
        {
            get { return sizeImage_; }
            set { sizeImage_ = value; }
        }

        public int XPelsPerMeter
        {
            get { return xPelsPerMeter_; }
            set { xPelsPerMeter_ = value; }
        }

        public int YPelsPerMeter
        {
            get { return yPelsPerMeter_; }
            set { yPelsPerMeter_ = value; }
        }

        public uint ClrUsed
        {
            get { return clrUsed_; }
            set { clrUsed_ = value; }
        }

        public uint ClrImportant
        {
            get { return clrImportant_; }
            set { clrImportant_ = value; }
        }

        public uint RgbQuad
        {
            get { return rgbQuad_; }
            set { rgbQuad_ = value; }
        }

        public byte[] BitMapImage
        {
            get { return bitMapImage_; }
            set { bitMapImage_ = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// Bitmapデータを取得する
        /// </summary>
        /// <param name="mesFileDataStream"></param>
        /// <returns></returns>
        public Bitmap GetBitmap(BinaryReader mesFileDataStream)
        {
            // A new Bitmap is created and returned; the instance the method is called on is left
            // unchanged.
            Bitmap result = null;
            String errMsg = string.Empty;
            string thisMethodName = MethodBase.GetCurrentMethod().Name;
            
            try
            {
                result = new Bitmap();

                //tag
                result.Tag = mesFileDataStream.ReadUInt32();

                //type
                result.Type = mesFileDataStream.ReadUInt16();

                //size
                result.Size = mesFileDataStream.ReadUInt32();

                //reserved1
                result.Reserved1 = mesFileDataStream.ReadUInt16();

                //reserved2
                result.Reserved2 = mesFileDataStream.ReadUInt16();

                //offBits
                result.OffBits = mesFileDataStream.ReadUInt32();

                //dataSize
                result.DataSize = mesFileDataStream.ReadUInt32();

                //width
                result.Width = mesFileDataStream.ReadInt32();

                //height
                result.Height = mesFileDataStream.ReadInt32();

                //planes
                result.Planes = mesFileDataStream.ReadUInt16();

                //bitCount
                result.BitCount = mesFileDataStream.ReadUInt16();

                //compression
                result.Compression = mesFileDataStream.ReadUInt32();

                //sizeImage
                result.SizeImage = mesFileDataStream.ReadUInt32();

                //xPelsPerMeter
                result.XPelsPerMeter = mesFileDataStream.ReadInt32();

                //yPelsPerMeter
                result.YPelsPerMeter = mesFileDataStream.ReadInt32();

                //clrUsed
                result.ClrUsed = mesFileDataStream.ReadUInt32();

                //clrImportant
                result.ClrImportant = mesFileDataStream.ReadUInt32();

                // tmp is the colour count that decides whether a colour-table value follows.
                // Unless ClrUsed is exactly 1, it is 2 to the power BitCount: BitCount 8 gives 1
                // << 8 = 256, which passes the check below, while BitCount 24 gives 16777216 and
                // skips the read. ClrUsed 1 keeps tmp at 1, so the value is read.
                uint tmp = 0;
                if (1 != result.ClrUsed)
                {
                    tmp = 1U << result.BitCount;
                }
                else
                {
                    tmp = result.ClrUsed;
                }

                //比較対象が256以下の場合は読み込む
                if (tmp <= 256)
                {
                    //rgbQuad
                    result.RgbQuad = mesFileDataStream.ReadUInt32();
                }

                //bitMapImage
                byte[] bitmapImage = ReadImageBytes(mesFileDataStream, result.SizeImage);
                // The image length comes from SizeImage alone; a SizeImage of 0 stores an empty
                // array.
                result.BitMapImage = bitmapImage;
            }
            catch (Exception e)
            {
                // Reached for exceptions from any read, including EndOfStreamException thrown by
                // BinaryReader or by ReadImageBytes; the stream position is left wherever reading
                // stopped, and the message and stack trace are logged before returning null.
                errMsg = Properties.Resources.STRID_NX_MESFILECONV_ERR_108;
                errMsg += LOG_PREFIX_THREE_SPACE + e.Message + LOG_POSTFIX_COMMA_SPACE +
                    LOG_STACKTRACE + e.StackTrace + LOG_POSTFIX_BRACKET;
                TheLogger.Error(LOG_PREFIX_COLON_SPACE + thisMethodName + errMsg);
                result = null;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Reads exactly size bytes in pieces of at most 81920 bytes and joins them in a
        /// MemoryStream; for size 200000 the reads are 81920, 81920 and 36160.
        /// BinaryReader.ReadBytes returns fewer bytes at end of stream instead of throwing, so the
        /// length check turns a short read into an EndOfStreamException.
        /// </summary>
        private static byte[] ReadImageBytes(BinaryReader reader, uint size)
        {
            const int chunkSize = 81920;
            using (MemoryStream buffer = new MemoryStream())
            {
                // remaining is a long, so any uint size up to 4294967295 fits, and the int cast
                // below holds because Math.Min caps each count at 81920.
                long remaining = size;
                while (remaining > 0)
                {
                    int count = (int)Math.Min(remaining, chunkSize);
                    byte[] part = reader.ReadBytes(count);
                    if (part.Length != count)
                    {
                        throw new EndOfStreamException();
                    }
                    buffer.Write(part, 0, count);
                    remaining -= count;
                }
                // A size of 0 skips the loop and returns an empty array.
                return buffer.ToArray();
            }
        }
    }
}
