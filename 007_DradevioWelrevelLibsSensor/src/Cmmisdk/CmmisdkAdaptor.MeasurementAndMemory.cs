using System;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    /// <summary>
    ///     DradeVio Measure library Adaptor
    /// </summary>
    public partial class CmmisdkAdaptor : IDisposable
    {
        #region JIG関連API

        /// <summary>
        /// UV校正用条件独自データ取得
        /// Obtain the condition data for UV calibration
        /// </summary>
        /// <param name="outCond">UV校正用条件独自データ</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum GetCondForUvAdjust(out _CMMISDK_CondUvAdjust outCond)
        {
            // This is initialised because it is passed by ref to the SDK. If the call fails, the
            // method throws before outCond is set.
            int tmpOutCond = 0;

            //CMMISDKコマンド実行
            int ret = CMMISDK_JIG_API.CMMISDK_GetCondForUvAdjust(_instrumentNo, ref tmpOutCond);

            // This runs before the conversion, so a failed read never yields an out value built
            // from the zero initialiser.
            ThrowExceptionIfCommandIsFailed(ret);

            // Enum.ToObject does not check that the value is a defined member, so an unexpected
            // code from the SDK comes back as an undefined _CMMISDK_CondUvAdjust value instead of
            // throwing.
            outCond = (_CMMISDK_CondUvAdjust) Enum.ToObject(typeof(_CMMISDK_CondUvAdjust), tmpOutCond);

            // At this point ret is a success code, because a failure has already thrown. It is
            // returned as a ResultCodeEnum so callers can tell success variants apart.
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// UV校正用条件独自データ設定
        /// Assign the condition data for UV calibration
        /// </summary>
        /// <param name="inCond">UV校正用条件独自データ</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum SetCondForUvAdjust(_CMMISDK_CondUvAdjust inCond)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_JIG_API.CMMISDK_SetCondForUvAdjust(_instrumentNo, (int) inCond);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// サンプル個数設定
        /// Assign the number of samples
        /// </summary>
        /// <param name="autoAverageTimes">サンプルの個数</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum SetAutoAverageTimes(int autoAverageTimes)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_SetAutoAverageTimes(_instrumentNo, autoAverageTimes);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// サンプル個数取得
        /// Returns the number of samples
        /// </summary>
        /// <param name="autoAverageTimes">サンプルの個数</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum GetAutoAverageTimes(out int autoAverageTimes)
        {
            // The SDK writes the count into this local by ref. The out parameter is assigned only
            // after the result has been checked.
            int tmpAutoAverageTimes = 0;

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_GetAutoAverageTimes(_instrumentNo, ref tmpAutoAverageTimes);

            ThrowExceptionIfCommandIsFailed(ret);

            // This is reached only on success. On failure the exception propagates and the out
            // value is never observed.
            autoAverageTimes = tmpAutoAverageTimes;
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// マニュアルアベレージ時の測定回数
        /// Measurement times when you are using the averaging function
        /// </summary>
        /// <param name="manualAverageTimes">測定回数</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum SetManualAverageTimes(int manualAverageTimes)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_SetManualAverageTimes(_instrumentNo, manualAverageTimes);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// マニュアルアベレージ時の測定回数
        /// Measurement times when you are using the averaging function
        /// </summary>
        /// <param name="manualAverageTimes">測定回数</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum GetManualAverageTimes(out int manualAverageTimes)
        {
            // This local receives the SDK value by ref and is copied to the out parameter only
            // after the check.
            int tmpManualAverageTimes = 0;

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_GetManualAverageTimes(_instrumentNo, ref tmpManualAverageTimes);

            ThrowExceptionIfCommandIsFailed(ret);

            manualAverageTimes = tmpManualAverageTimes;

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// サンプル取得モード
        /// Sample acquisition mode
        /// </summary>
        /// <remarks>平均化する測定値の計算方式を指定する
        ///             Specify the calculation method of the measurement value to be averaged.</remarks>
        /// <param name="manualAverageSaveMode">アベレージモード</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum SetManualAverageSaveMode(_CMMISDK_SaveMode manualAverageSaveMode)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_SetManualAverageSaveMode(_instrumentNo, (int) manualAverageSaveMode);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// サンプル取得モード
        /// Sample acquisition mode
        /// </summary>
        /// <remarks>平均化する測定値の計算方式を指定する
        ///             Specify the calculation method of the measurement value to be averaged.</remarks>
        /// <param name="manualAverageSaveMode">アベレージモード</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum GetManualAverageSaveMode(out _CMMISDK_SaveMode manualAverageSaveMode)
        {
            // This is read as an int because the SDK exchanges the save mode as an integer.
            int tmpManualAverageSaveMode = 0;

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_GetManualAverageSaveMode(_instrumentNo, ref tmpManualAverageSaveMode);

            ThrowExceptionIfCommandIsFailed(ret);

            // A direct enum cast performs no range check, so any integer from the SDK becomes a
            // _CMMISDK_SaveMode value.
            manualAverageSaveMode = (_CMMISDK_SaveMode) tmpManualAverageSaveMode;

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// サンプル温度の使用/不使用の設定
        /// Use / unused setting of sample temperature
        /// </summary>
        /// <param name="onOff">サンプル温度使用有無</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum SetSampleTempatureEnable(_CMMISDK_OnOff onOff)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_SetSampleTemperatureEnable(_instrumentNo, (int)onOff);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum)ret;
        }

        #endregion JIG関連API
        #region データ取得API

        /// <summary>
        /// 測定10.1.2
        /// Measurement
        /// </summary>
        /// <remarks>非同期で走らせる必要あり</remarks>
        /// <param name="timeoutTimeMs">1プロセスあたりの測定タイムアウト時間[msec]</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum Measure(int timeoutTimeMs)
        {
            TheLogger.AnalyseDebug("");

            // This default is returned as is if the lambda never assigns resultCode.
            ResultCodeEnum resultCode = ResultCodeEnum.KM_SUCCESS;

            // The SDK return code is captured inside the lambda because Execute runs the call. If
            // Execute does not run the lambda, the method returns the KM_SUCCESS default set just
            // above.
            Execute(() => { resultCode = (ResultCodeEnum) CMMISDK_API.CMMISDK_Measure(_instrumentNo, timeoutTimeMs); },
                    "Measure");

            return resultCode;
        }

        /// <summary>
        /// 測定データ取得10.1.4
        /// Acquire measurement data
        /// </summary>
        /// <remarks>測定済みの直近(最新)測定データを取得
        /// Acquire the most recent ( )  measurement data already measured</remarks>
        /// <remStt>備考</remStt>
        /// <param name="inDataType">データタイプ</param>
        /// <param name="outData">計測データ</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum ReadLatestDataSpec(_CMMISDK_DataType inDataType, out CMMISDK_Data outData)
        {
            TheLogger.AnalyseDebug("");

            // A fresh struct is passed by ref for the SDK to fill, and it is copied to outData
            // only after success.
            CMMISDK_Data tmpOutData = new CMMISDK_Data();

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_ReadLatestDataSpec(_instrumentNo, (int) inDataType, ref tmpOutData);

            ThrowExceptionIfCommandIsFailed(ret);

            outData = tmpOutData;
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// 環境取得結果読み取り
        /// Get environment acquisition results
        /// </summary>
        /// <param name="inDataType">データタイプ 0:SPEC 1:XYZ 2:LAB 3:LCH 4:LUV 5:Mac 6:HunterLab 7:Status A 8:Status T 9:Status E 10:Status M</param>
        /// <param name="outEnvData">計測データ</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum ReadLatestDataEnv(_CMMISDK_DataType inDataType,
                                                out CMMISDK_EnvironmentalData outEnvData)
        {
            // A fresh struct is passed by ref for the SDK to fill, and it is copied to outEnvData
            // only after success.
            CMMISDK_EnvironmentalData tmpOutEnvData = new CMMISDK_EnvironmentalData();

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_ReadLatestDataEnv(_instrumentNo, (int) inDataType, ref tmpOutEnvData);

            ThrowExceptionIfCommandIsFailed(ret);

            outEnvData = tmpOutEnvData;
            return (ResultCodeEnum) ret;
        }

        #endregion データ取得API
        #region トリガモードAPI

        /// <summary>
        /// トリガーモード設定ON
        /// Trigger mode settings ON
        /// </summary>
        /// <remarks>
        /// onの浪費時にUIでトリガーデータクリアを実行する必要がある
        /// Need to perform a trigger data clear with the UI when the on wastes
        /// </remarks>
        /// <returns>処理結果</returns>
        public ResultCodeEnum SetTriggerModeON()
        {
            TheLogger.AnalyseDebug("");

            // The result of switching trigger mode on is discarded, and only the clear result is
            // returned. Clearing runs after the switch, so data left over from an earlier trigger
            // session is dropped once the mode is on.
            SetTriggerMode(_CMMISDK_OnOff.ON);

            // This call throws if the clear fails, so a failure is not silently returned as a code
            // even though trigger mode has already been switched on.
            return ClearTriggerData();
        }

        /// <summary>
        /// トリガーモード設定OFF
        /// Trigger mode settings OFF
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCodeEnum SetTriggerModeOFF()
        {
            TheLogger.AnalyseDebug("");

            // No clear is done when switching off. Data collected during trigger mode stays until
            // ClearTriggerData is called.
            return SetTriggerMode(_CMMISDK_OnOff.OFF);
        }

        /// <summary>
        /// トリガーモード ON/OFF取得
        /// Trigger mode ON / OFF acquisition
        /// </summary>
        /// <param name="inTrigger">ON/OFF</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum GetTriggerMode(out _CMMISDK_OnOff inTrigger)
        {
            TheLogger.AnalyseDebug("");

            // This local receives the SDK flag by ref, because the SDK works with an int rather
            // than the enum.
            int tmpInTrigger = 0;

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_GetTriggerMode(_instrumentNo, ref tmpInTrigger);

            ThrowExceptionIfCommandIsFailed(ret);

            // A direct cast performs no range check, so a value other than ON or OFF passes
            // through unchanged.
            inTrigger = (_CMMISDK_OnOff) tmpInTrigger;

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// トリガーモード ON/OFF取得
        /// Trigger mode ON / OFF acquisition
        /// </summary>
        /// <param name="isTriggerData">ON/OFF</param>
        /// <returns>処理結果</returns>
        public ResultCodeEnum IsTriggerData(out _CMMISDK_OnOff isTriggerData)
        {
            TheLogger.AnalyseDebug("");

            int tmpIsTriggerData = 0;

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_IsTriggerData(_instrumentNo, ref tmpIsTriggerData);

            ThrowExceptionIfCommandIsFailed(ret);

            // A direct cast performs no range check. The SDK's flag is exposed as _CMMISDK_OnOff
            // without validation.
            isTriggerData = (_CMMISDK_OnOff) tmpIsTriggerData;

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// トリガーモード中に取得したデータを破棄
        /// Discard data acquired during trigger mode
        /// </summary>
        /// <returns>処理結果</returns>
        public ResultCodeEnum ClearTriggerData()
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_ClearTriggerData(_instrumentNo);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }



        #endregion トリガモードAPI
        #region サンプルメモリーAPI

        /// <summary>
        /// サンプルメモリ情報クリアー
        /// </summary>
        public ResultCodeEnum ClearSampleInfo()
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_JIG_API.CMMISDK_ClearSampleInfo(_instrumentNo);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// サンプルメモリ情報読み出し
        /// Read sample memory information
        /// </summary>
        public ResultCodeEnum LoadSampleInfo(int sampleNumber)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_LoadSampleInfo(_instrumentNo, sampleNumber);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// サンプルメモリ情報読み出し
        /// Read sample memory information
        /// </summary>
        public ResultCodeEnum LoadSampleInfoForM6(int sampleNumber, _CMMISDK_LightDirection direction)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_JIG_API.CMMISDK_LoadSampleInfoForM6(_instrumentNo, sampleNumber, (int) direction);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// サンプルメモリ情報全属性取得
        /// Sample memory information full attribute acquisition
        /// </summary>
        /// <param name="property">サンプル情報</param>
        public ResultCodeEnum GetSamplePropertyAll(out CMMISDK_SamplePropertyAll property)
        {
            // A fresh struct is passed by ref for the SDK to fill with the loaded sample's
            // attributes.
            CMMISDK_SamplePropertyAll outProperty = new CMMISDK_SamplePropertyAll();

            //CMMISDKコマンド実行
            int ret = CMMISDK_JIG_API.CMMISDK_GetSamplePropertyAll(_instrumentNo, ref outProperty);

            ThrowExceptionIfCommandIsFailed(ret);

            property = outProperty;
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// サンプルメモリ情報参照データ取得
        /// Sample memory information reference data acquisition
        /// </summary>
        /// <remarks>
        /// 10.4.1  SampleType = 0(単一色測定)
        /// 10.4.3  SampleType = 1(同時分光)
        /// 10.4.10 SampleType = 2(広色域蛍光)
        /// </remarks>
        /// <param name="dataType">取得するデータ(スペクトル反射/スペクトル透過/単色反射/単色透過)</param>
        /// <param name="data">参照データ</param>
        public ResultCodeEnum GetSampleData(_CMMISDK_DataType dataType, out CMMISDK_Data data)
        {
            // A fresh struct is passed by ref for the SDK to fill, and it is copied to data only
            // after success.
            CMMISDK_Data outData = new CMMISDK_Data();

            int ret = CMMISDK_API.CMMISDK_GetSampleData(_instrumentNo, (int) dataType, ref outData);

            ThrowExceptionIfCommandIsFailed(ret);

            data = outData;
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// This returns how many sample records are stored. The count is assigned only if the
        /// command succeeds.
        /// </summary>
        public ResultCodeEnum GetSavedSampleDataCount(out int count)
        {
            int tmpCount = 0;

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_GetSavedSampleCount(_instrumentNo, ref tmpCount);

            ThrowExceptionIfCommandIsFailed(ret);

            count = tmpCount;
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// This removes the stored sample at sampleNumber, and it throws if the SDK reports
        /// failure.
        /// </summary>
        public ResultCodeEnum DeleteSampleData(int sampleNumber)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_DeleteSampleData(_instrumentNo, sampleNumber);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }


        /// <summary>
        /// ターゲットプロテクト設定取得
        /// Get target protection settings
        /// </summary>
        public ResultCodeEnum GetTargetProtect(out _CMMISDK_OnOff protect)
        {
            int outProtect = 0;

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_GetTargetProtect(_instrumentNo, ref outProtect);

            ThrowExceptionIfCommandIsFailed(ret);

            // A direct cast performs no range check, so any integer from the SDK becomes a
            // _CMMISDK_OnOff value.
            protect = (_CMMISDK_OnOff) outProtect;

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲットプロテクト設定
        /// Target protection settings
        /// </summary>
        public ResultCodeEnum SetTargetProtectON()
        {
            // This delegates to SetTargetProtect, which is not in this file, so its failure
            // handling is not visible here.
            return SetTargetProtect(_CMMISDK_OnOff.ON);
        }

        /// <summary>
        /// This turns target protection off through the same SetTargetProtect path as the ON
        /// variant.
        /// </summary>
        public ResultCodeEnum SetTargetProtectOFF()
        {
            return SetTargetProtect(_CMMISDK_OnOff.OFF);
        }

        /// <summary>
        /// The uuid is passed by ref because the SDK signature requires it. Any change the SDK
        /// makes to it stays in this method's copy and does not reach the caller. A result that the
        /// failure check treats as a failure makes this method throw.
        /// </summary>
        public ResultCodeEnum CheckTargetDuplication(int targetNumber,
                                                     CMMISDK_Uuid uuid)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_JIG_API.CMMISDK_CheckTargetDuplication(_instrumentNo, targetNumber, ref uuid);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲット情報クリアー
        /// </summary>
        public ResultCodeEnum ClearTargetInfo()
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_ClearTargetInfo(_instrumentNo);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲット情報読み出し
        /// </summary>
        public ResultCodeEnum LoadTargetInfo(int targetNumber)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_LoadTargetInfo(_instrumentNo, targetNumber);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲット情報保存
        /// </summary>
        public ResultCodeEnum SaveTargetInfo(int targetNumber)
        {
            // Unlike most calls here, this one has no logging of its input when it fails. Only the
            // exception from the check below reports the failure.
            int ret = CMMISDK_API.CMMISDK_SaveTargetInfo(_instrumentNo, targetNumber);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲット情報削除
        /// </summary>
        public ResultCodeEnum DeleteTargetData(int targetNumber)
        {
            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_DeleteTargetData(_instrumentNo, targetNumber);

            ThrowExceptionIfCommandIsFailed(ret);

            return (ResultCodeEnum) ret;
        }


        /// <summary>
        /// ターゲット情報全属性設定
        /// </summary>
        /// <param name="property">ターゲット情報プロパティ</param>
        public ResultCodeEnum SetTargetPropertyAll(CMMISDK_TargetPropertyAll property)
        {
            // The struct is a value copy passed by ref only to match the SDK signature, so the
            // caller's instance is not modified.
            int ret = CMMISDK_JIG_API.CMMISDK_SetTargetPropertyAll(_instrumentNo, ref property);

            // The check is wrapped only so that the rejected property can be logged before the
            // exception is rethrown. The bare throw keeps the original stack trace, and ret is
            // returned only on success.
            try
            {
                ThrowExceptionIfCommandIsFailed(ret);
            }
            catch (Exception)
            {
                TheLogger.Error(ToString(property));
                throw;
            }

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲット情報全属性取得
        /// Target information all attribute acquisition
        /// </summary>
        /// <param name="property">ターゲット情報プロパティ</param>
        public ResultCodeEnum GetTargetPropertyAll(out CMMISDK_TargetPropertyAll property)
        {
            // A fresh struct is passed by ref for the SDK to fill with the loaded target's
            // attributes.
            CMMISDK_TargetPropertyAll outProperty = new CMMISDK_TargetPropertyAll();

            //CMMISDKコマンド実行
            int ret = CMMISDK_JIG_API.CMMISDK_GetTargetPropertyAll(_instrumentNo, ref outProperty);

            ThrowExceptionIfCommandIsFailed(ret);

            property = outProperty;

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲット情報参照データ設定
        /// Target information reference data setting
        /// </summary>
        /// <param name="dataType">設定するデータ種別(スペクトル反射/スペクトル透過/単色反射/単色透過)</param>
        /// <param name="data">参照データ</param>
        public ResultCodeEnum SetTargetData(_CMMISDK_DataType dataType, CMMISDK_Data data)
        {
            // Unlike the other setters, this one does not call ThrowExceptionIfCommandIsFailed. A
            // failure code is returned to the caller as a ResultCodeEnum, so the caller has to
            // check it.
            return (ResultCodeEnum) CMMISDK_API.CMMISDK_SetTargetData(_instrumentNo, (int) dataType, ref data);
        }

        /// <summary>
        /// ターゲット情報参照データ取得
        /// Target information reference data acquisition
        /// </summary>
        /// <param name="dataType">取得するデータ種別(スペクトル反射/スペクトル透過/単色反射/単色透過)</param>
        /// <param name="data">参照データ</param>
        public ResultCodeEnum GetTargetData(_CMMISDK_DataType dataType, out CMMISDK_Data data)
        {
            CMMISDK_Data outData = new CMMISDK_Data();

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_GetTargetData(_instrumentNo, (int) dataType, ref outData);

            ThrowExceptionIfCommandIsFailed(ret);

            data = outData;
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲット情報参照データ設定
        /// Target information reference data setting
        /// </summary>
        /// <remarks>スペクトル反射/スペクトル透過/単色反射/単色透過時</remarks>
        /// <param name="dataType">設定するデータ種別</param>
        /// <param name="obsIll">観測光源</param>
        /// <param name="colorCondition">色条件</param>
        /// <param name="colorData">測定値(10.4.3参照)</param>
        public ResultCodeEnum SetTargetDataColor(_CMMISDK_DataType dataType,
                                                 int obsIll,
                                                 CMMISDK_ColorCond colorCondition,
                                                 CMMISDK_Data colorData)
        {
            int ret = CMMISDK_API.CMMISDK_SetTargetDataColor(_instrumentNo, (int) dataType, obsIll,
                                                             ref colorCondition, ref colorData);

            // When the SDK rejects the color target data, the data type, observer/illuminant,
            // condition and values are logged before the same exception is rethrown.
            try
            {
                ThrowExceptionIfCommandIsFailed(ret);
            }
            catch (Exception)
            {
                TheLogger.Error(ToString(dataType, obsIll, colorCondition, colorData));
                throw;
            }

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲット情報参照データ取得
        /// Target information reference data retrieval
        /// </summary>
        /// <remarks>スペクトル反射/スペクトル透過/単色反射/単色透過時</remarks>
        /// <param name="dataType">取得するデータ種別</param>
        /// <param name="obsIll">観測光源</param>
        /// <param name="colorCondition">色条件</param>
        /// <param name="colorData">測定値(10.4.3参照)</param>
        public ResultCodeEnum GetTargetDataColor(_CMMISDK_DataType dataType,
                                                 int obsIll,
                                                 out CMMISDK_ColorCond colorCondition,
                                                 out CMMISDK_Data colorData)
        {
            // Both structs are filled by the SDK through ref and copied to the out parameters only
            // after the check.
            CMMISDK_ColorCond outColorCondition = new CMMISDK_ColorCond();
            CMMISDK_Data outColorData           = new CMMISDK_Data();

            // This assignment is replaced by the struct copied from outColorData after a
            // successful call, so the array allocated here is not what the caller receives. C#
            // requires an out parameter to be assigned before its field can be written, and
            // colorData has not been assigned yet here.
            colorData.data = new double[SIZE_DATA];

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_GetTargetDataColor(_instrumentNo, (int) dataType, obsIll,
                                                             ref outColorCondition, ref outColorData);

            ThrowExceptionIfCommandIsFailed(ret);

            colorCondition = outColorCondition;
            colorData      = outColorData;

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲット情報合否判定用基準値設定
        /// Target information Criteria values for pass/fail judgment
        /// </summary>
        /// <param name="toleranceType">指定する許容差のタイプ。</param>
        /// <param name="obsIll">指定する観測光源</param>
        /// <param name="toleranceId">(Type=1の場合のみ指定)設定するID</param>
        /// <param name="toleranceData">設定する許容差値</param>
        public ResultCodeEnum SetToleranceForTarget(_CMMISDK_ToleranceType toleranceType,
                                                    int obsIll,
                                                    _CMMISDK_ToleranceId toleranceId,
                                                    CMMISDK_ToleranceData toleranceData)
        {
            int ret = CMMISDK_API.CMMISDK_SetToleranceForTarget(_instrumentNo, (int) toleranceType, obsIll,
                                                                (int) toleranceId, ref toleranceData);

            // When the tolerance call fails, the type, observer/illuminant, ID and tolerance
            // values are logged before the same exception is rethrown. The ID is still sent when
            // the type does not use it.
            try
            {
                ThrowExceptionIfCommandIsFailed(ret);
            }
            catch (Exception)
            {
                TheLogger.Error(ToString(toleranceType, obsIll, toleranceId, toleranceData));
                throw;
            }

            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// ターゲット情報合否判定用基準値取得
        /// Target information criteria value reference
        /// </summary>
        /// <param name="toleranceType">指定する許容差のタイプ。</param>
        /// <param name="obsIll">指定する観測光源</param>
        /// <param name="toleranceId">(Type=1の場合のみ指定)設定するID</param>
        /// <param name="toleranceData">設定する許容差値</param>
        public ResultCodeEnum GetToleranceForTarget(_CMMISDK_ToleranceType toleranceType,
                                                    int obsIll,
                                                    _CMMISDK_ToleranceId toleranceId,
                                                    out CMMISDK_ToleranceData toleranceData)
        {
            // A fresh struct is passed by ref for the SDK to fill. The type, observer/illuminant
            // and ID select which tolerance is read.
            CMMISDK_ToleranceData outToleranceData = new CMMISDK_ToleranceData();

            //CMMISDKコマンド実行
            int ret = CMMISDK_API.CMMISDK_GetToleranceForTarget(_instrumentNo, (int) toleranceType, obsIll,
                                                                (int) toleranceId,
                                                                ref outToleranceData);

            ThrowExceptionIfCommandIsFailed(ret);

            toleranceData = outToleranceData;
            return (ResultCodeEnum) ret;
        }

        #endregion サンプルメモリーAPI
    }
}
