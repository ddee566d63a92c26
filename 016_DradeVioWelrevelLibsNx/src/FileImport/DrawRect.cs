/*
 * Reads three consecutive 32-bit integers from a binary reader into a new DrawRect: shape, then
 * RoundnessCPoinX, then RoundnessCPoinY. It returns that object, or logs the failure and returns
 * null. A successful call consumes 12 bytes and leaves the calling instance untouched.
 */
using System;
using System.IO;
using System.Reflection;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public class DrawRect
    {
        #region Property

        private Int32 _shape = 0;

        public Int32 shape
        {
            get { return ((Int32)(this._shape)); }
            set { this._shape = value; }
        }

        private Int32 _roundnessCPoinX = 0;

        public Int32 RoundnessCPoinX
        {
            get { return ((Int32)(this._roundnessCPoinX)); }
            set { this._roundnessCPoinX = value; }
        }

        private Int32 _roundnessCPoinY = 0;

        public Int32 RoundnessCPoinY
        {
            get { return ((Int32)(this._roundnessCPoinY)); }
            set { this._roundnessCPoinY = value; }
        }

        #endregion Property

        #region Method

        /// <summary>
        /// GetDrawRect
        /// </summary>
        public DrawRect getDrawRect(BinaryReader mesFileDataStream)
        {
            DrawRect drawRect = null;
            string err = string.Empty;
            string funcName = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Values go into this new object rather than into this, so callers must use the
                // returned value.
                drawRect = new DrawRect();
                drawRect.shape = mesFileDataStream.ReadInt32();
                drawRect.RoundnessCPoinX = mesFileDataStream.ReadInt32();
                // Example: if only 8 bytes remain, the reads for shape and RoundnessCPoinX
                // succeed, then this read throws and the catch discards both values.
                drawRect.RoundnessCPoinY = mesFileDataStream.ReadInt32();
            }
            catch (Exception exception)
            {
                err = "\nException:";
                err += "\nMessage ---\n\t" + exception.Message;
                err += "\nHelpLink ---\n\t" + exception.StackTrace;
                err += "\n\n";

                TheLogger.Error("[OperationId=DataFileImport][FunctionId=Function_File_Import][Category=DataFileImport][Method=" + funcName + err, nameof(DrawRect), nameof(getDrawRect), 86);
                drawRect = null;
            }

            // Callers must test for null, since every caught exception ends here with null,
            // including the one thrown when the reader itself is null.
            return drawRect;
        }
        #endregion Method

    }
}
