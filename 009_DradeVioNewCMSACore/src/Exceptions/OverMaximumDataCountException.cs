using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Exceptions {

    /// <summary>
    /// 測定したデータ数が最大数を超えた時に発生する例外
    /// </summary>
    public class OverMaximumDataCountException : WelrevelRuntimeException {
        /// <summary>
        /// OverMaximumDataCountExceptionを新しく生成する
        /// </summary>
        public OverMaximumDataCountException(string message = "IDS_CMSA_CORE_OVER_MEASURED_DATA_COUNT_EXCEPTION_MSG")
            : base(message) {
        }
    }
}
