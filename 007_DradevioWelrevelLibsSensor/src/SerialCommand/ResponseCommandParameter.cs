/*
 * A fixed-length string field, four bytes by default, that also records whether the received text
 * starts with "E". SerialCommandBase stops reading further parameters once such a field reports an
 * error.
 */
namespace DradeVio.Welrevel.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// 固定長デコードデータとエラーフラグを保持する機能を提供する。
    /// </summary>
    public class ResponseCommandParameter : StringCommandParameter
    {
        private bool _isError;

        public ResponseCommandParameter(int length = 4)
            : base(length)
        {
            IsError = false;
        }

        /// <summary>
        /// コマンド応答にエラーが含まれているか否かを示す
        /// (先頭文字列がE)ならtrue
        /// </summary>
        public bool IsError
        {
            get { return _isError; }
            private set { _isError = value; }
        }

        public override int FromPacket(byte[] buffer, int from, int length)
        {
            int rtn = base.FromPacket(buffer, from, length);
            // This runs after the base copy, so the flag reflects the bytes just received.
            IsError = this.AsString(SensorStringCharSet.ASCII).StartsWith("E");
            return rtn;
        }
    }
}
