/*
 * Turns an exception into an error message window request. Sensor exceptions carrying both an
 * error code and a message ID get a sensor request with the translated message text; other runtime
 * exceptions and all other exceptions get a plain error request built from the exception message.
 * Every branch uses the same "Warning.61" ID, and a non-null MessageWindowRequest returned by
 * customFunc replaces the built one.
 */
using System;
using System.Runtime.CompilerServices;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using System.Resources;

namespace DradeVio.Welrevel.Libs.Runtime
{
    public abstract class MessageWindowRequestFactory
    {
        /// <summary>
        /// エラーメッセージ作成
        /// </summary>
        /// <param name="customFunc">元説明文字列を顧客用に差し替えるための関数</param>
        public static MessageWindowRequest CreateErrorMessageWindowRequest(System.Exception exception , System.Func<System.Exception, MessageWindowRequest> customFunc = null)
        {
            // 戻りメッセージ
            MessageWindowRequest ret = null;
            // Global処理のため先にロードしておく
            var globalization = TheGlobalization.Default.T((IDString)"Warning.61");

            if (exception is WelrevelRuntimeException systemException)
            {

                // 説明文字列
                var errorCause = systemException.Message;

                // Both the error code and the message ID value must be non-empty; otherwise a
                // sensor exception falls through to the plain request below.
                if(systemException is WelrevelSensorException sensorEx &&
                    !string.IsNullOrEmpty(sensorEx.ErrorCode) &&
                    !string.IsNullOrEmpty(sensorEx.MessageId.Value))
                {
                    // センサーのエラーコードがあるなら説明を書き換える

                    // 機器固有エラーコードに対応する説明文を取得
                    ret = SensorMessageWindowRequest.Error(errorCause , sensorEx.ErrorCode , TheGlobalization.Default.T(sensorEx.MessageId) , "Warning.61");
                }
                else
                {
                    // 機器固有エラーコードに対応する説明文が1つもない
                    ret = MessageWindowRequest.Error(errorCause , "Warning.61" );
                }


            }
            else
            {
                // A null exception reaches this branch and throws NullReferenceException on
                // Message.
                ret = MessageWindowRequest.Error(exception.Message , "Warning.61" );
            }

            if (customFunc != null)
            {
                // customFunc runs after the default is built; returning null keeps the default.
                if (customFunc( exception ) is MessageWindowRequest m)
                {
                    ret = m;
                }
            }

            return ret;
        }
    }
}
