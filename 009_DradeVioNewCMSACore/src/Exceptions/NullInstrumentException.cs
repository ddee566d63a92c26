using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Exceptions {

    /// <summary>
    /// 測定器がnullだった時に発生する例外
    /// </summary>
    public class NullInstrumentException : WelrevelRuntimeException {

        /// <summary>
        /// NullInstrumentExceptionを新しく生成する
        /// </summary>
        public NullInstrumentException()
            : base("測定器のインスタンスがnullです") {
        }
    }
}
