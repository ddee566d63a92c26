using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Exceptions {

    /// <summary>
    /// 有効値が実装されていないときに発生する例外
    /// </summary>
    public class ValidValueImplementationException : WelrevelRuntimeException {
        /// <summary>
        /// ValidValueImplementationExceptionを新しく生成する
        /// </summary>
        public ValidValueImplementationException(string message = "IDS_CMSA_VALID_VALUE_ECTRACTION_EXCEPTION_MSG")
            : base(message) {
        }
    }
}
