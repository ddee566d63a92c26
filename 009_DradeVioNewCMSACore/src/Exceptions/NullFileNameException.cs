using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Exceptions {

    /// <summary>
    /// ファイル名がnullだった時に発生する例外
    /// </summary>
    public class NullFileNameException : WelrevelRuntimeException {

        /// <summary>
        /// NullFileNameExceptionを新しく作成する
        /// </summary>
        public NullFileNameException()
            : base("ファイル名がnullです。") {
        }
    }
}
