using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Exceptions {

    /// <summary>
    /// 測定したグループ数が最大数を超えた時に発生する例外
    /// </summary>
    public class OverMaximumGroupCountException : WelrevelRuntimeException {

        /// <summary>
        /// OverMaximumGroupCountExceptionを新しく生成する
        /// </summary>
        public OverMaximumGroupCountException(string message = "IDS_CMSA_CORE_OVER_GROUP_COUNT_EXCEPTION_MSG")
            : base(message) {
        }
    }
}
