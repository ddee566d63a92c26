/*
 * Keeps one process-wide camera SDK adaptor in a static field and chooses it from the cameras
 * found at call time. SetCurrentSdk asks GetSdkList, which probes Omron cameras through StCam
 * handles and JAI cameras through PvSystem, collects Omron adaptors before JAI ones, and logs
 * which vendor was applied or why JAI probing failed. The first entry in that list wins, and with
 * no entries a no-device adaptor is stored. GetCurrentSdk and ExistsDevices only read the field,
 * so SetCurrentSdk or one of the test setters must run before them. The private constructor blocks
 * instances from outside the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Helper;

namespace DradeVio.Welrevel.Libs.Camera
{

    /// <summary>
    /// SDK抽象クラス
    /// </summary>
    /// <remarks>初期化・SDK切り替え、SDKのIFクラスにあるConcretStrategyを保持するstaticが分かれた</remarks>
    public abstract class AbstractCameraSdk
    {
        /// <summary>
        /// 接続対象となるSDKインスタンス
        /// </summary>
        private static ICameraSdk _sdk;

        /// <summary>
        /// インスタンス生成禁止
        /// </summary>
        private AbstractCameraSdk()
        {
        }

        /// <summary>
        /// SDKの現在のインスタンスを設定する
        /// </summary>
        public static void SetCurrentSdk()
        {
            // 取得に失敗しても良いようにする
            System.Collections.Generic.IEnumerable<ICameraSdk> sdkList = GetSdkList();
            // With cameras of both vendors present, element 0 is an Omron adaptor, because
            // GetSdkList adds Omron devices first.
            if (sdkList.Count() >= 1)
            {
                _sdk = sdkList.ElementAt(0);
            }
            else
            {
                // The no-device adaptor answers calls with ERROR, zeros or dummy bitmaps, so
                // callers get an object instead of null, and ExistsDevices reports false.
                _sdk = new CameraSdkAdaptorNoDevice();
            }
        }

        /// <summary>
        /// ICameraSdkを返す
        /// </summary>
        /// <returns>SDK</returns>
        public static ICameraSdk GetCurrentSdk()
        {
            // Returns null until SetCurrentSdk or a test setter has run, and also after
            // SetCurrentSdkForTest is given a type it does not list.
            return _sdk;
        }

        /// <summary>
        /// デバイスが検出されたかを返す
        /// </summary>
        /// <returns>検出有無</returns>
        public static bool ExistsDevices()
        {
            // True for any stored adaptor other than the no-device one, including while _sdk is
            // still null, because a null reference never passes an is test.
            return !(_sdk is CameraSdkAdaptorNoDevice);
        }

        /// <summary>
        /// テスト用にSDKの現在のインスタンスを設定する
        /// </summary>
        /// <param name="type">型</param>
        public static void SetCurrentSdkForTest(Type type)
        {
            // Matches exact types only, so a subclass of one of these adaptors falls through to
            // the null branch.
            if (type == typeof(CameraSdkAdaptorForO))
            {
                _sdk = new CameraSdkAdaptorForO();
            }
            else if (type == typeof(CameraSdkAdaptorForJ))
            {
                _sdk = new CameraSdkAdaptorForJ();
            }
            else if (type == typeof(CameraSdkAdaptorNoDevice))
            {
                _sdk = new CameraSdkAdaptorNoDevice();
            }
            else
            {
                _sdk = null;
            }
        }

        /// <summary>
        /// テスト用にSDKの現在のインスタンスを設定する
        /// </summary>
        /// <param name="sdk">ICameraSdkインスタンス</param>
        public static void SetCurrentSdkForTest(ICameraSdk sdk)
        {
            // Stores the given instance as is, null included, and replaces the current adaptor
            // without closing it.
            _sdk = sdk;
        }

        /// <summary>
        /// SDKのリストを取得する
        /// </summary>
        /// <returns>SDKのリスト</returns>
        private static IEnumerable<ICameraSdk> GetSdkList()
        {
            List<ICameraSdk> sdkList = new List<ICameraSdk>();

            // SDKのデバイス一覧取得
            IList<ICameraSdk> omrs = GetDeviceListForOmron();
            // Starts as an empty list so the Any check below still works when the JAI probe fails
            // before assigning.
            IList<ICameraSdk> jais = new List<ICameraSdk>();

            // FileNotFoundExceptionが返却されたらCatchしてログ出力
            Exception exception = WelrevelRuntimeException.NotThrows(() =>
            {
                // Only the JAI probe is wrapped; an IOException from it leaves jais as the empty
                // list and comes back as exception for OutputLog, while the Omron probe above runs
                // unguarded.
                jais = GetDeviceListForJai();
            }, typeof(System.IO.IOException));

            // リストに設定
            if (omrs.Any())
            {
                sdkList.AddRange(omrs);
            }

            if (jais.Any())
            {
                sdkList.AddRange(jais);
            }

            // ログ出力
            OutputLog(omrs, jais, exception);

            // An empty list results when no camera of either vendor answered, which sends
            // SetCurrentSdk to the no-device adaptor.
            return sdkList;
        }

        /// <summary>
        /// オムロンカメラのデバイス一覧を取得する
        /// </summary>
        /// <returns>デバイス一覧</returns>
        private static IList<ICameraSdk> GetDeviceListForOmron()
        {
            List<ICameraSdk> sdkList = new List<ICameraSdk>();

            // 有効インスタンスを一旦保存するリスト
            List<IntPtr> stHandleList = new List<IntPtr>();

            // ハンドルが確保できなくなるまでループ
            while (true)
            {
                // カメラハンドル取得
                IntPtr stHandle = SensorTechnology.StCam.Open(0);
                // The loop ends at the first Open that returns IntPtr.Zero; with no camera
                // attached that is the first call, and an empty list results.
                if (stHandle == IntPtr.Zero)
                {
                    break;
                }

                // 有効を保存する
                stHandleList.Add(stHandle);

                // カメラ情報の取得
                StringBuilder uuidParam = new StringBuilder();
                uint cameraId = 0;
                // The ID and user string read here become the adaptor's constructor arguments; the
                // buffer capacity passed is whatever the StringBuilder was created with.
                SensorTechnology.StCam.ReadCameraUserID(stHandle, out cameraId, uuidParam, (uint)uuidParam.Capacity);

                // SDKリストへ追加
                sdkList.Add(new CameraSdkAdaptorForO((int)cameraId, uuidParam.ToString()));
            }

            // ハンドルが取得したものについて、開放
            foreach (IntPtr stHandle in stHandleList)
            {
                // Handles are closed only after the loop, so every camera found stays held while
                // Open keeps being called; the adaptors keep the ID and string, not a handle.
                SensorTechnology.StCam.Close(stHandle);
            }

            return sdkList;
        }

        /// <summary>
        /// JAIカメラのデバイス一覧を取得する
        /// </summary>
        /// <returns>デバイス一覧</returns>
        private static IList<ICameraSdk> GetDeviceListForJai()
        {
            List<ICameraSdk> sdkList = new List<ICameraSdk>();

            PvDotNet.PvSystem pvSystem = new PvDotNet.PvSystem();
            pvSystem.Find();

            uint deviceCount = pvSystem.DeviceCount;
            for (uint i = 0; i < deviceCount; i++)
            {
                PvDotNet.PvDeviceInfo pvDeviceInfo = pvSystem.GetDeviceInfo(i);
                // Null entries and entries whose configuration is not valid are skipped, so
                // deviceCount can exceed the number of adaptors returned.
                if (pvDeviceInfo != null && pvDeviceInfo.IsConfigurationValid)
                {
                    sdkList.Add(new CameraSdkAdaptorForJ(pvDeviceInfo));
                }
            }

            return sdkList;
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="omrs">オムロンカメラリスト</param>
        /// <param name="jais">JAIカメラリスト</param>
        /// <param name="exception">例外</param>
        private static void OutputLog(IEnumerable<ICameraSdk> omrs, IEnumerable<ICameraSdk> jais, Exception exception)
        {
            string message = string.Empty;

            // Without an exception only one vendor is named: Omron whenever any Omron camera was
            // found, even if JAI cameras were found too, then JAI, and otherwise message I019.
            if (exception is null)
            {
                // ログ
                if (omrs.Any())
                {
                    message = string.Format(MessageId.I018.GetMessage(), LoggingMessages.GetAppliedCamera(ProductVendor.Omron));
                }
                else if (jais.Any())
                {
                    message = string.Format(MessageId.I018.GetMessage(), LoggingMessages.GetAppliedCamera(ProductVendor.Jai));
                }
                else
                {
                    message = MessageId.I019.GetMessage();
                }

                TheLogger.Info(message);
            }
            else
            {
                // Both assembly-loading failures get message W028 naming JAI; any other exception
                // gets W029, which carries only the exception.
                if (exception is System.IO.FileNotFoundException)
                {
                    message = string.Format(MessageId.W028.GetMessage(), ProductVendor.Jai.ToString(), exception);
                }
                else if (exception is System.IO.FileLoadException)
                {
                    message = string.Format(MessageId.W028.GetMessage(), ProductVendor.Jai.ToString(), exception);
                }
                else
                {
                    message = string.Format(MessageId.W029.GetMessage(), exception);
                }

                TheLogger.Warning(message);
            }
        }
    }
}
