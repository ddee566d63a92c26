/*
 * Reads a fixed 12-byte record of three 32-bit integers from a binary reader into a new object, in
 * the order illuminantNumber, sampleFlag, masterFlag. The instance that getDrawOlePseudoColorObj
 * is called on is not filled. The method returns a separate new instance, or logs the failure and
 * returns null if any read throws.
 */
using System;
using System.IO;
using System.Reflection;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public class DrawOlePseudoColorObj
    {
        #region Property

        private Int32 _illuminantNumber = 0;

        public Int32 illuminantNumber
        {
            get { return ((Int32)(this._illuminantNumber)); }
            set { this._illuminantNumber = value; }
        }

        private Int32 _sampleFlag = 0;

        public Int32 sampleFlag
        {
            get { return ((Int32)(this._sampleFlag)); }
            set { this._sampleFlag = value; }
        }

        private Int32 _masterFlag = 0;

        public Int32 masterFlag
        {
            get { return ((Int32)(this._masterFlag)); }
            set { this._masterFlag = value; }
        }

        #endregion Property

        #region Method

        /// <summary>
        /// GetDrawOlePseudoColorObj
        /// </summary>
        public DrawOlePseudoColorObj getDrawOlePseudoColorObj(BinaryReader mesFileDataStream)
        {
            // Stays null until construction, and the catch resets it, so a partly filled object
            // never reaches the caller.
            DrawOlePseudoColorObj drawOlePseudoColorObj = null;
            string err = string.Empty;
            string funcName = MethodBase.GetCurrentMethod().Name;

            try
            {
                drawOlePseudoColorObj = new DrawOlePseudoColorObj();
                // ReadInt32 consumes four bytes little-endian, so the bytes 03 00 00 00 give 3.
                // Reordering these three lines would put each value into the wrong property.
                drawOlePseudoColorObj.illuminantNumber = mesFileDataStream.ReadInt32();
                drawOlePseudoColorObj.sampleFlag = mesFileDataStream.ReadInt32();
                drawOlePseudoColorObj.masterFlag = mesFileDataStream.ReadInt32();
            }
            catch (Exception exception)
            {
                err = "\nException:";
                err += "\nMessage ---\n\t" + exception.Message;
                err += "\nHelpLink ---\n\t" + exception.StackTrace;
                err += "\n\n";

                TheLogger.Error("[OperationId=DataFileImport][FunctionId=Function_File_Import][Category=DataFileImport][Method=" + funcName + err, nameof(DrawOlePseudoColorObj), nameof(getDrawOlePseudoColorObj), 85);
                // With a short stream the failing read throws EndOfStreamException partway
                // through. The reader stays advanced past the bytes already consumed, so a retry
                // would not start from the record's beginning.
                drawOlePseudoColorObj = null;
            }

            return drawOlePseudoColorObj;
        }

        #endregion Method

    }
}
