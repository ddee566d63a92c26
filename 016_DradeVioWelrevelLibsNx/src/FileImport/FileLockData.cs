/*
 * Reads a fixed 40-byte block from a binary reader into forty single-byte properties and returns
 * them as a new FileLockData. The bytes are taken in stream order: Sha1EncDummy1 to
 * Sha1EncDummy10, then Sha1Enc1 to Sha1Enc20, then Sha1EncDummy11 to Sha1EncDummy20. Property
 * numbering therefore does not track file offset across the two dummy groups. GetFileLockData
 * leaves the calling instance unchanged and returns null after logging if any read throws.
 */
using System;
using System.IO;
using System.Reflection;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public class FileLockData
    {
        #region Property

        /// <summary>
        /// Sha1EncDummy1 to Sha1EncDummy10 occupy offsets 0 to 9 of the block. Like every field
        /// here it starts at 0, which is what a caller sees on an instance never filled by
        /// GetFileLockData.
        /// </summary>
        private Byte _sha1EncDummy1 = 0;

        /// <summary>
        /// Each property passes straight through to its backing byte with no validation, so any
        /// value from 0 to 255 is accepted.
        /// </summary>
        public Byte Sha1EncDummy1
        {
            get { return ((Byte)(this._sha1EncDummy1)); }
            set { this._sha1EncDummy1 = value; }
        }

        private Byte _sha1EncDummy2 = 0;

        public Byte Sha1EncDummy2
        {
            get { return ((Byte)(this._sha1EncDummy2)); }
            set { this._sha1EncDummy2 = value; }
        }

        private Byte _sha1EncDummy3 = 0;

        public Byte Sha1EncDummy3
        {
            get { return ((Byte)(this._sha1EncDummy3)); }
            set { this._sha1EncDummy3 = value; }
        }

        private Byte _sha1EncDummy4 = 0;

        public Byte Sha1EncDummy4
        {
            get { return ((Byte)(this._sha1EncDummy4)); }
            set { this._sha1EncDummy4 = value; }
        }

        private Byte _sha1EncDummy5 = 0;

        public Byte Sha1EncDummy5
        {
            get { return ((Byte)(this._sha1EncDummy5)); }
            set { this._sha1EncDummy5 = value; }
        }

        private Byte _sha1EncDummy6 = 0;

        public Byte Sha1EncDummy6
        {
            get { return ((Byte)(this._sha1EncDummy6)); }
            set { this._sha1EncDummy6 = value; }
        }

        private Byte _sha1EncDummy7 = 0;

        public Byte Sha1EncDummy7
        {
            get { return ((Byte)(this._sha1EncDummy7)); }
            set { this._sha1EncDummy7 = value; }
        }

        private Byte _sha1EncDummy8 = 0;

        public Byte Sha1EncDummy8
        {
            get { return ((Byte)(this._sha1EncDummy8)); }
            set { this._sha1EncDummy8 = value; }
        }

        private Byte _sha1EncDummy9 = 0;

        public Byte Sha1EncDummy9
        {
            get { return ((Byte)(this._sha1EncDummy9)); }
            set { this._sha1EncDummy9 = value; }
        }

        private Byte _sha1EncDummy10 = 0;

        public Byte Sha1EncDummy10
        {
            get { return ((Byte)(this._sha1EncDummy10)); }
            set { this._sha1EncDummy10 = value; }
        }

        /// <summary>
        /// Sha1Enc1 to Sha1Enc20 are the middle twenty bytes, at offsets 10 to 29. Sha1Enc1 is the
        /// byte at offset 10.
        /// </summary>
        private Byte _sha1Enc1 = 0;

        public Byte Sha1Enc1
        {
            get { return ((Byte)(this._sha1Enc1)); }
            set { this._sha1Enc1 = value; }
        }

        private Byte _sha1Enc2 = 0;

        public Byte Sha1Enc2
        {
            get { return ((Byte)(this._sha1Enc2)); }
            set { this._sha1Enc2 = value; }
        }

        private Byte _sha1Enc3 = 0;

        public Byte Sha1Enc3
        {
            get { return ((Byte)(this._sha1Enc3)); }
            set { this._sha1Enc3 = value; }
        }

        private Byte _sha1Enc4 = 0;

        public Byte Sha1Enc4
        {
            get { return ((Byte)(this._sha1Enc4)); }
            set { this._sha1Enc4 = value; }
        }

        private Byte _sha1Enc5 = 0;

        public Byte Sha1Enc5
        {
            get { return ((Byte)(this._sha1Enc5)); }
            set { this._sha1Enc5 = value; }
        }

        private Byte _sha1Enc6 = 0;

        public Byte Sha1Enc6
        {
            get { return ((Byte)(this._sha1Enc6)); }
            set { this._sha1Enc6 = value; }
        }

        private Byte _sha1Enc7 = 0;

        public Byte Sha1Enc7
        {
            get { return ((Byte)(this._sha1Enc7)); }
            set { this._sha1Enc7 = value; }
        }

        private Byte _sha1Enc8 = 0;

        public Byte Sha1Enc8
        {
            get { return ((Byte)(this._sha1Enc8)); }
            set { this._sha1Enc8 = value; }
        }

        private Byte _sha1Enc9 = 0;

        public Byte Sha1Enc9
        {
            get { return ((Byte)(this._sha1Enc9)); }
            set { this._sha1Enc9 = value; }
        }

        private Byte _sha1Enc10 = 0;

        public Byte Sha1Enc10
        {
            get { return ((Byte)(this._sha1Enc10)); }
            set { this._sha1Enc10 = value; }
        }

        private Byte _sha1Enc11 = 0;

        public Byte Sha1Enc11
        {
            get { return ((Byte)(this._sha1Enc11)); }
            set { this._sha1Enc11 = value; }
        }

        private Byte _sha1Enc12 = 0;

        public Byte Sha1Enc12
        {
            get { return ((Byte)(this._sha1Enc12)); }
            set { this._sha1Enc12 = value; }
        }

        private Byte _sha1Enc13 = 0;

        public Byte Sha1Enc13
        {
            get { return ((Byte)(this._sha1Enc13)); }
            set { this._sha1Enc13 = value; }
        }

        private Byte _sha1Enc14 = 0;

        public Byte Sha1Enc14
        {
            get { return ((Byte)(this._sha1Enc14)); }
            set { this._sha1Enc14 = value; }
        }

        private Byte _sha1Enc15 = 0;

        public Byte Sha1Enc15
        {
            get { return ((Byte)(this._sha1Enc15)); }
            set { this._sha1Enc15 = value; }
        }

        private Byte _sha1Enc16 = 0;

        public Byte Sha1Enc16
        {
            get { return ((Byte)(this._sha1Enc16)); }
            set { this._sha1Enc16 = value; }
        }

        private Byte _sha1Enc17 = 0;

        public Byte Sha1Enc17
        {
            get { return ((Byte)(this._sha1Enc17)); }
            set { this._sha1Enc17 = value; }
        }

        private Byte _sha1Enc18 = 0;

        public Byte Sha1Enc18
        {
            get { return ((Byte)(this._sha1Enc18)); }
            set { this._sha1Enc18 = value; }
        }

        private Byte _sha1Enc19 = 0;

        public Byte Sha1Enc19
        {
            get { return ((Byte)(this._sha1Enc19)); }
            set { this._sha1Enc19 = value; }
        }

        /// <summary>
        /// Last of the middle run, at offset 29.
        /// </summary>
        private Byte _sha1Enc20 = 0;

        public Byte Sha1Enc20
        {
            get { return ((Byte)(this._sha1Enc20)); }
            set { this._sha1Enc20 = value; }
        }

        /// <summary>
        /// Sha1EncDummy11 to Sha1EncDummy20 are the trailing ten bytes, at offsets 30 to 39. They
        /// are read after all the Sha1Enc bytes even though their numbering continues the leading
        /// group.
        /// </summary>
        private Byte _sha1EncDummy11 = 0;

        public Byte Sha1EncDummy11
        {
            get { return ((Byte)(this._sha1EncDummy11)); }
            set { this._sha1EncDummy11 = value; }
        }

        private Byte _sha1EncDummy12 = 0;

        public Byte Sha1EncDummy12
        {
            get { return ((Byte)(this._sha1EncDummy12)); }
            set { this._sha1EncDummy12 = value; }
        }

        private Byte _sha1EncDummy13 = 0;

        public Byte Sha1EncDummy13
        {
            get { return ((Byte)(this._sha1EncDummy13)); }
            set { this._sha1EncDummy13 = value; }
        }

        private Byte _sha1EncDummy14 = 0;

        public Byte Sha1EncDummy14
        {
            get { return ((Byte)(this._sha1EncDummy14)); }
            set { this._sha1EncDummy14 = value; }
        }

        private Byte _sha1EncDummy15 = 0;

        public Byte Sha1EncDummy15
        {
            get { return ((Byte)(this._sha1EncDummy15)); }
            set { this._sha1EncDummy15 = value; }
        }

        private Byte _sha1EncDummy16 = 0;

        public Byte Sha1EncDummy16
        {
            get { return ((Byte)(this._sha1EncDummy16)); }
            set { this._sha1EncDummy16 = value; }
        }

        private Byte _sha1EncDummy17 = 0;

        public Byte Sha1EncDummy17
        {
            get { return ((Byte)(this._sha1EncDummy17)); }
            set { this._sha1EncDummy17 = value; }
        }

        private Byte _sha1EncDummy18 = 0;

        public Byte Sha1EncDummy18
        {
            get { return ((Byte)(this._sha1EncDummy18)); }
            set { this._sha1EncDummy18 = value; }
        }

        private Byte _sha1EncDummy19 = 0;

        public Byte Sha1EncDummy19
        {
            get { return ((Byte)(this._sha1EncDummy19)); }
            set { this._sha1EncDummy19 = value; }
        }

        /// <summary>
        /// Final byte of the block, at offset 39. Reading it brings the total consumed to 40 bytes.
        /// </summary>
        private Byte _sha1EncDummy20 = 0;

        public Byte Sha1EncDummy20
        {
            get { return ((Byte)(this._sha1EncDummy20)); }
            set { this._sha1EncDummy20 = value; }
        }

        #endregion Property


        #region Method

        /// <summary>
        /// GetFileLockData
        /// </summary>
        public FileLockData GetFileLockData(BinaryReader mesFileDataStream)
        {
            // Stays null until the object is built and is reset to null in the catch, so no partly
            // filled instance escapes.
            FileLockData fileLockData = null;
            string err = string.Empty;
            // Runtime name of this method, used only to tag the log entry.
            string funcName = MethodBase.GetCurrentMethod().Name;

            try
            {
                // A fresh instance receives the bytes, so the object GetFileLockData is called on
                // keeps its own values.
                fileLockData = new FileLockData();

                // Each ReadByte consumes exactly one byte and throws EndOfStreamException at end
                // of stream. The statement order below is the stream order, so moving any line
                // changes which byte lands in which property.
                fileLockData.Sha1EncDummy1 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy2 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy3 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy4 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy5 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy6 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy7 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy8 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy9 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy10 = mesFileDataStream.ReadByte();
                // After ten reads the reader sits at offset 10, where the Sha1Enc run starts.
                fileLockData.Sha1Enc1 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc2 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc3 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc4 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc5 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc6 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc7 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc8 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc9 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc10 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc11 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc12 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc13 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc14 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc15 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc16 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc17 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc18 = mesFileDataStream.ReadByte();
                fileLockData.Sha1Enc19 = mesFileDataStream.ReadByte();
                // Example: for a block starting at stream position 100, this line reads position
                // 129 and the next line reads position 130.
                fileLockData.Sha1Enc20 = mesFileDataStream.ReadByte();
                // The trailing bytes are read rather than skipped, so on success the reader ends
                // just past the whole 40-byte block, ready for whatever is parsed next.
                fileLockData.Sha1EncDummy11 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy12 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy13 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy14 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy15 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy16 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy17 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy18 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy19 = mesFileDataStream.ReadByte();
                fileLockData.Sha1EncDummy20 = mesFileDataStream.ReadByte();

            }
            catch (Exception exception)
            {
                // Example failure: with only 25 bytes left, reads 1 to 25 succeed and the 26th
                // (Sha1Enc16) throws. The reader is left 25 bytes further on, and nothing here
                // restores its position.
                err = "\nException:";
                err += "\nMessage ---\n\t" + exception.Message;
                err += "\nHelpLink ---\n\t" + exception.StackTrace;
                err += "\n\n";

                // Every exception type is caught here, including NullReferenceException when
                // mesFileDataStream is null and ObjectDisposedException when the reader is closed.
                // The error never reaches the caller, and this log entry is its only record.
                TheLogger.Error("[OperationId=DataFileImport][FunctionId=Function_File_Import][Category=DataFileImport][Method=" + funcName + err, nameof(FileLockData), nameof(GetFileLockData), 409);
                fileLockData = null;
            }

            // Returns either all 40 bytes or null, never a partial result, so callers must test
            // for null.
            return fileLockData;
        }

        #endregion Method
    }
}
