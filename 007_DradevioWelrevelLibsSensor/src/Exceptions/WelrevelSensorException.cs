using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Libs.Sensor.Exceptions
{
    /// <summary>
    /// 測定器に関する例外
    /// 
    /// これが発生した場合通信が切斷されている可能性が高い
    /// </summary>
    public class WelrevelSensorException : WelrevelRuntimeException
    {
        /// <summary>
        /// With only a message, ErrorCode is empty and MessageId is left at its default value.
        /// </summary>
        public WelrevelSensorException(string message) : base(message)
        {
            this._errorCode = string.Empty;
        }

        /// <summary>
        /// The field starts at empty and is then replaced by errorCode, so a null errorCode leaves
        /// ErrorCode null, not empty.
        /// </summary>
        public WelrevelSensorException(string message, IDString messageId, string errorCode) : base(message)
        {
            this._errorCode = string.Empty;

            this._messageId = messageId;
            this._errorCode = errorCode;
        }

        /// <summary>
        /// ダイアログ表示用メッセージID
        /// </summary>
        private IDString _messageId;

        /// <summary>
        /// エラーコード
        /// </summary>
        private string _errorCode;

        #region プロパティ

        /// <summary>
        /// ダイアログ表示用メッセージID
        /// </summary>
        public IDString MessageId
        {
            get { return this._messageId; }
            // MessageId and ErrorCode stay writable after construction, so handlers may relabel an
            // exception before showing it.
            set { this._messageId = value; }
        }

        /// <summary>
        /// エラーコード
        /// </summary>
        public string ErrorCode
        {
            get { return this._errorCode; }
            set { this._errorCode = value; }
        }
        #endregion
        /// <summary>
        /// 通信エラーかどうか
        /// </summary>
        /// <returns>通信エラーの場合 <c>true</c>/ それ以外 <c>false</c></returns>
        public bool IsCommunicationError()
        {
            // Checked by runtime type; this also holds for subclasses. Any WelrevelSensorException
            // whose ErrorCode equals "11a00000" also counts as a communication error, whatever its
            // type.
            if (
                (this is NoConnectSensorException) ||
                (this is SerialPortSensorException) ||
                (this is TimeoutSensorException) ||
                ((this as WelrevelSensorException) != null && this.ErrorCode == "11a00000") || //タイムアウトエラーの場合は通信エラーとする
                (this is WelrevelArgumentOutOfRangeSensorException) ||
                (this is CommunicationSensorException) ||
                (this is ConnectFailedSensorException))
            {
                return true;
            }
            return false;
        }


    }
}
