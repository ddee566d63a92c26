/*
 * Exception for license-transfer failures that carries a separate display message alongside the
 * base Exception message; the two-argument constructor chains to the three-argument one with no
 * inner exception.
 */
using System;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// ライセンス転送の例外用の例外。
    /// </summary>
    public class LicenseTransferException : Exception
    {
        private string _dispMessage;
        /// <summary>
        /// 表示用メッセージ
        /// </summary>
        public string DispMessage => _dispMessage;

        public LicenseTransferException(string dispMessage, string message, Exception innerException) : base(message, innerException)
        {
            _dispMessage = dispMessage;
        }
        public LicenseTransferException(string dispMessage, string message) : this(dispMessage, message, null)
        {
        }
    }
}
