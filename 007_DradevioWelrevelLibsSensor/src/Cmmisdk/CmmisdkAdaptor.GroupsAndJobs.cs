/*
 * Wraps native calls for user calibration, group names, jobs and job steps, job images,
 * measurement angle, direction, licensing, wavelength correction and diagnosis records on the
 * instrument selected by _instrumentNo. Each method passes a fresh or caller-supplied struct to
 * CMMISDK_API or CMMISDK_JIG_API, usually by ref, and returns the native int cast to
 * ResultCodeEnum. Most methods first hand that code to ThrowExceptionIfCommandIsFailed. The
 * output-minus and license methods return it without that check, so their callers must inspect the
 * returned code. The string overloads convert between .NET strings and the fixed-size byte fields
 * of the SDK structs using ENCODING, GetString and the SIZE_ constants.
 */
using Dradevio.CMMISDK.API;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    /// <summary>
    /// Adaptor For Sensor.(New Library)
    /// </summary>
    public partial class CmmisdkAdaptor : IDisposable
    {
        #region ===== BASIC METHOD =====
        #region === PROP METHOD ===
        /// <summary>
        /// Prop(for UV Adjust)情報取得
        /// </summary>
        /// <param name="inNum">入力番号</param>
        /// <param name="outProp">点検結果情報</param>
        /// <param name="outUvAdjust">出力情報（UV Adjust）</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetTraceabilityForUvAdjustProp(int inNum, out CMMISDK_TraceabilityProp outProp, out CMMISDK_TraceabilityUvAdjust outUvAdjust)
        {
            // Both out structs are created before the call because the native function fills them
            // through ref, which needs initialized storage.
            outProp = new CMMISDK_TraceabilityProp();
            outUvAdjust = new CMMISDK_TraceabilityUvAdjust();
            // inNum is forwarded unchanged; the SDK fills the general property record and the UV
            // adjust record in one call.
            int result = CMMISDK_JIG_API.CMMISDK_GetTraceabilityForUvAdjustProp(_instrumentNo, inNum, ref outProp, ref outUvAdjust);
            // The code check runs before returning, so a caller that gets a normal return received
            // the code the SDK produced after filling both outputs.
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }
        #endregion

        #region === ANALYZE(CALIBRATION) METHOD ===
        /// <summary>
        /// ユーザ校正データ設定
        /// </summary>
        /// <param name="dataType">データタイプ</param>
        /// <param name="userCalId">ユーザキャリブレーションID</param>
        /// <param name="calData">ユーザ校正値</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetUserCalibrationData(in _CMMISDK_CalDataType dataType, string userCalId, CMMISDK_Data calData)
        {
            // The string ID becomes a byte array of SIZE_UUID bytes through ByteArrayFromString,
            // the fixed-width form the native struct carries.
            var uuid = new CMMISDK_UserCalId()
            {
                id = ByteArrayFromString(userCalId, SIZE_UUID)
            };
            // dataType is passed as its integer value. calData is passed by ref from this method's
            // own parameter, so any change the SDK makes to it is not seen by the caller.
            var result = CMMISDK_API.CMMISDK_SetUserCalibrationData(_instrumentNo, (int)dataType, ref uuid, ref calData);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ユーザ校正データ取得
        /// </summary>
        /// <param name="dataType">データタイプ</param>
        /// <param name="userCalId">ユーザキャリブレーションID</param>
        /// <param name="calData">ユーザ校正値</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetUserCalibrationData(in _CMMISDK_CalDataType dataType, out string userCalId, out CMMISDK_Data calData)
        {
            // Empty structs are allocated here and filled by the native call; the caller's out
            // parameters are set from them only after the code check passes.
            var uuidCs = new CMMISDK_UserCalId();
            var calDataCs = new CMMISDK_Data();
            calData.data = new double[SIZE_DATA];
            // The SDK writes both the stored calibration ID and the calibration values into the
            // two locals in one call.
            int result = CMMISDK_API.CMMISDK_GetUserCalibrationData(_instrumentNo, (int)dataType, ref uuidCs, ref calDataCs);
            ThrowExceptionIfCommandIsFailed(result);
            // The UUID bytes are turned back into a string with StringFromByteArray, mirroring the
            // ByteArrayFromString conversion used by SetUserCalibrationData.
            userCalId = StringFromByteArray(uuidCs.id);
            calData = calDataCs;
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ユーザ校正有効化
        /// </summary>
        /// <param name="calEnable">校正有効化フラグ</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetUserCalibrationEnable(_CMMISDK_OnOff calEnable)
        {
            // The enum is sent as its integer value; no other validation happens on this side.
            int result = CMMISDK_API.CMMISDK_SetUserCalibrationEnable(_instrumentNo, (int)calEnable);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ユーザ校正有効化取得
        /// </summary>
        /// <param name="calEnable">校正有効化フラグ</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetUserCalibrationEnable(out _CMMISDK_OnOff calEnable)
        {
            // The native side reports the flag as a plain int through ref, and it is cast to
            // _CMMISDK_OnOff afterwards. A value with no named member still casts without error.
            int enableCs = 0;
            var result = CMMISDK_API.CMMISDK_GetUserCalibrationEnable(_instrumentNo, ref enableCs);
            // The out value is assigned before the code check because an out parameter must be set
            // on every normal return path.
            calEnable = (_CMMISDK_OnOff)enableCs;
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }
        #endregion

        #region === INFORMATION(GROUP) METHOD ===
        /// <summary>
        /// グループ情報取得
        /// </summary>
        /// <param name="groupList">グループ情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetActiveGroup(out CMMISDK_GroupList groupList)
        {
            // The local struct receives the active group data; groupList is assigned only after
            // the code check has run.
            var gourp = new CMMISDK_GroupList();
            int result = CMMISDK_API.CMMISDK_GetActiveGroup(_instrumentNo, ref gourp);
            ThrowExceptionIfCommandIsFailed(result);
            groupList = gourp;
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 複数グループ名読み出し
        /// </summary>
        /// <param name="groupNameAll">すべてのグループ名</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetMultipleGroupName(out CMMISDK_GroupAll groupNameAll)
        {
            // This struct overload returns the raw byte layout of all group names. The string[]
            // overload below builds on it.
            var groupAll = new CMMISDK_GroupAll();
            int result = CMMISDK_API.CMMISDK_GetMultipleGroupName(_instrumentNo, ref groupAll);
            ThrowExceptionIfCommandIsFailed(result);
            groupNameAll = groupAll;
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 複数グループ名読み出し
        /// </summary>
        /// <param name="groupNameAll">すべてのグループ名</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetMultipleGroupName(out string[] groupNameAll)
        {
            // Converts the flat name buffer into one string per group slot. The names are read
            // through the struct overload, so its code check also applies here.
            var list = new List<string>();
            var result = GetMultipleGroupName(out CMMISDK_GroupAll outGroupAll);
            // ToTwoDimensionalPrimitives views the flat outGroupAll.name buffer as a grid indexed
            // as [slot, byte], with SIZE_GROUP_ALL slots of SIZE_GROUP_NAME bytes each.
            var array = ToTwoDimensionalPrimitives(outGroupAll.name, SIZE_GROUP_NAME, SIZE_GROUP_ALL);
            // Every slot is visited, including ones that hold no name. The result therefore always
            // has SIZE_GROUP_ALL entries, and an unset slot yields whatever GetString returns for
            // its bytes.
            for (int i = 0; i < SIZE_GROUP_ALL; i++)
            {
                var name = new byte[SIZE_GROUP_NAME];
                for (int i2 = 0; i2 < SIZE_GROUP_NAME; i2++)
                {
                    name[i2] = (byte)array.GetValue(i, i2);
                }
                // Each row is copied into its own byte array so GetString decodes exactly one
                // name's bytes and nothing from the next slot.
                list.Add(GetString(name));
            }
            // Slot order is preserved: entry i of the returned array comes from group slot i.
            groupNameAll = list.ToArray();
            return result;
        }

        /// <summary>
        /// 複数グループ名設定
        /// </summary>
        /// <param name="groupNameAll">全グループ情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetMultipleGroupName(CMMISDK_GroupAll groupNameAll)
        {
            int result = CMMISDK_API.CMMISDK_SetMultipleGroupName(_instrumentNo, ref groupNameAll);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 複数グループ名設定
        /// </summary>
        /// <param name="groupNameAll">すべてのグループ名</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetMultipleGroupName(string[] groupNameAll)
        {
            // The buffer starts zero-filled, so the bytes after a short name and every unused slot
            // are sent as zeros.
            var bytes = new byte[1600];
            int index = 0;
            // The loop stops once the buffer is full, so names past the 50th are dropped. A name
            // longer than 32 encoded bytes is cut at 32 bytes. A null entry makes GetBytes throw.
            foreach (var name in groupNameAll)
            {
                if (index >= bytes.Length)
                {
                    break;
                }
                var encodingBytes = ENCODING.GetBytes(name);
                Array.Copy(encodingBytes, 0, bytes, index, Math.Min(encodingBytes.Length, SIZE_GROUP_NAME));
                // The write position moves by the full slot width whatever the name's length. For
                // example, names "A" and "BC" land at offsets 0 and SIZE_GROUP_NAME, and the gap
                // after each is zero padding.
                index += SIZE_GROUP_NAME;
            }
            // The filled buffer is sent through the struct overload, which performs the native
            // call and the code check.
            var groupAll = new CMMISDK_GroupAll();
            groupAll.name = bytes;
            return SetMultipleGroupName(groupAll);
        }

        /// <summary>
        /// グループ名読み出し
        /// </summary>
        /// <param name="groupNum">グループ番号</param>
        /// <param name="groupName">グループ名</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetGroupName(int groupNum, out CMMISDK_Group groupName)
        {
            // The group number is forwarded unchanged; any range check on it happens on the native
            // side.
            groupName = new CMMISDK_Group();
            int result = CMMISDK_API.CMMISDK_GetGroupName(_instrumentNo, groupNum, ref groupName);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// グループ名読み出し
        /// </summary>
        /// <param name="groupNum">グループ番号</param>
        /// <param name="groupName">グループ名</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetGroupName(int groupNum, out string groupName)
        {
            // Delegates to the struct overload, so a failing code is handled there before any
            // decoding happens.
            var result = GetGroupName(groupNum, out CMMISDK_Group outGroup);
            // Only the name bytes of the returned struct are decoded, using the shared GetString
            // helper.
            groupName = GetString(outGroup.name);
            return result;
        }

        /// <summary>
        /// グループ名書き込み
        /// </summary>
        /// <param name="groupNum">グループ番号</param>
        /// <param name="groupName">グループ名</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetGroupName(int groupNum, CMMISDK_Group groupName)
        {
            int result = CMMISDK_API.CMMISDK_SetGroupName(_instrumentNo, groupNum, ref groupName);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// グループ名書き込み
        /// </summary>
        /// <param name="groupNum">グループ番号</param>
        /// <param name="groupName">グループ名</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetGroupName(int groupNum, string groupName)
        {
            // The buffer is exactly one name slot wide and zero-initialized, so a shorter name is
            // zero-padded to the fixed length.
            var bytes = new byte[SIZE_GROUP_NAME];
            var encodingBytes = ENCODING.GetBytes(groupName);
            // Math.Min caps the copy at the slot width, so a longer encoded name is cut at
            // SIZE_GROUP_NAME bytes. A null groupName makes GetBytes throw before anything is
            // sent.
            Array.Copy(encodingBytes, bytes, Math.Min(encodingBytes.Length, SIZE_GROUP_NAME));
            var group = new CMMISDK_Group
            {
                name = bytes,
            };
            // The struct overload performs the native write and the code check.
            return SetGroupName(groupNum, group);
        }
        #endregion

        #region === INFORMATION(JOB) METHOD ===
        /// <summary>
        /// ジョブ情報クリア
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum ClearJobInfo(int jobNum)
        {
            // Clears the stored information for the given job number in one native call, with
            // nothing read back.
            int result = CMMISDK_API.CMMISDK_ClearJobInfo(_instrumentNo, jobNum);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ジョブ情報読み出し
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="info">ジョブ情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetJobInfo(int jobNum, out CMMISDK_JobInfo info)
        {
            // A fresh struct is handed to the SDK to fill; info reflects the job only when the
            // call succeeds.
            info = new CMMISDK_JobInfo();
            int result = CMMISDK_API.CMMISDK_GetJobInfo(_instrumentNo, jobNum, ref info);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ジョブ情報書き込み
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="info">ジョブ情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetJobInfo(int jobNum, CMMISDK_JobInfo info)
        {
            int result = CMMISDK_API.CMMISDK_SetJobInfo(_instrumentNo, jobNum, ref info);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ジョブステップタイプ取得
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="stepNum">ジョブステップ番号</param>
        /// <param name="stepType">ジョブステップタイプ</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetJobStepType(int jobNum, int stepNum,
            out _CMMISDK_JobStepType stepType)
        {
            // The step type comes back as an int and is cast to _CMMISDK_JobStepType.
            // GetJobStepForOperation and GetJobStepForResult are the two step readers shown here.
            int typeCs = 0;
            int result = CMMISDK_API.CMMISDK_GetJobStepType(_instrumentNo, jobNum, stepNum, ref typeCs);
            // Like the other enum getters, the out value is set before the code check so it is
            // assigned on every normal return.
            stepType = (_CMMISDK_JobStepType)typeCs;
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 測定ステップを指定して測定ジョブステップ取得
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="stepNum">ジョブステップ番号</param>
        /// <param name="stepInfo">測定ジョブステップ情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetJobStepForOperation(int jobNum, int stepNum, out CMMISDK_JobStepOperation stepInfo)
        {
            // The operation-step struct is created here and filled by the SDK for the given job
            // and step number.
            stepInfo = new CMMISDK_JobStepOperation();
            int result = CMMISDK_API.CMMISDK_GetJobStepForOperation(_instrumentNo, jobNum, stepNum, ref stepInfo);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 測定ステップを指定して測定ジョブステップ設定
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="stepNum">ジョブステップ番号</param>
        /// <param name="stepInfo">測定ジョブステップ情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetJobStepForOperation(int jobNum, int stepNum, CMMISDK_JobStepOperation stepInfo)
        {
            int result = CMMISDK_API.CMMISDK_SetJobStepForOperation(_instrumentNo, jobNum, stepNum, ref stepInfo);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 結果ステップを指定して測定ジョブステップ取得
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="stepNum">ジョブステップ番号</param>
        /// <param name="stepInfo">測定ジョブステップ情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetJobStepForResult(int jobNum, int stepNum, out CMMISDK_JobStepResult stepInfo)
        {
            // Same pattern as GetJobStepForOperation, but the SDK fills the result-step struct.
            stepInfo = new CMMISDK_JobStepResult();
            int result = CMMISDK_API.CMMISDK_GetJobStepForResult(_instrumentNo, jobNum, stepNum, ref stepInfo);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 結果ステップを指定して測定ジョブステップ設定
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="stepNum">ジョブステップ番号</param>
        /// <param name="stepInfo">測定ジョブステップ情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetJobStepForResult(int jobNum, int stepNum, CMMISDK_JobStepResult stepInfo)
        {
            int result = CMMISDK_API.CMMISDK_SetJobStepForResult(_instrumentNo, jobNum, stepNum, ref stepInfo);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// イメージジョブ情報読み出し
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="imageNum">イメージ番号</param>
        /// <param name="image">ジョブ情報（イメージ）</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetJobImage(int jobNum, int imageNum, out CMMISDK_JobImage image)
        {
            // The job image is not passed by ref like the other structs. It is copied into a block
            // of unmanaged memory, and that pointer is what the SDK receives.
            image = new CMMISDK_JobImage();

            //アンマネージ領域にサイズ分のメモリーを確保
            IntPtr unmanagedCidAddr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CMMISDK_JobImage)));
            // result starts at 0 and is overwritten by the native call. The try/finally guarantees
            // the unmanaged block is released even when the code check throws.
            int result = 0;
            try
            {
                //確保したアンマネージ領域にデータを送信
                Marshal.StructureToPtr(image, unmanagedCidAddr, false);
                // The block already holds the zero-initialized struct written by StructureToPtr;
                // the SDK writes the image data into that same block.
                result = CMMISDK_API.CMMISDK_GetJobImage(_instrumentNo, jobNum, imageNum, unmanagedCidAddr);
                ThrowExceptionIfCommandIsFailed(result);

                // PtrToStructure copies the filled block back into a managed struct. This runs
                // only after the code check, so on a thrown failure image keeps its empty value.
                image = (CMMISDK_JobImage)Marshal.PtrToStructure(unmanagedCidAddr, typeof(CMMISDK_JobImage));
            }
            finally
            {
                // Marshal.AllocHGlobal memory is not managed by the garbage collector, so it must
                // be freed explicitly; this runs on both success and exception.
                Marshal.FreeHGlobal(unmanagedCidAddr);
            }
            // Returns the code from the native call; reaching this line means the code check did
            // not throw.
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// イメージジョブ情報書き込み
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="imageNum">イメージ番号</param>
        /// <param name="image">ジョブ情報（イメージ）</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetJobImage(int jobNum, int imageNum, in CMMISDK_JobImage image)
        {
            //アンマネージ領域にサイズ分のメモリーを確保
            IntPtr unmanagedCidAddr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CMMISDK_JobImage)));
            int result = 0;
            try
            {
                //確保したアンマネージ領域にデータを送信
                Marshal.StructureToPtr(image, unmanagedCidAddr, false);
                // The caller's struct has been copied into the unmanaged block, and the SDK reads
                // the image from that pointer rather than from a managed reference.
                result = CMMISDK_API.CMMISDK_SetJobImage(_instrumentNo, jobNum, imageNum, unmanagedCidAddr);
                ThrowExceptionIfCommandIsFailed(result);
            }
            finally
            {
                // The block is released whether or not the write succeeded, matching GetJobImage.
                Marshal.FreeHGlobal(unmanagedCidAddr);
            }
            return (ResultCodeEnum)result;
        }
        #endregion

        #region === CAPABILITY(INSTRUMENT CONFIGURATION) METHOD ===
        /// <summary>
        /// 光源に対応した機能情報取得
        /// </summary>
        /// <param name="obsIll">観察光源</param>
        /// <param name="capability">機能情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetCapabilityOfIlluminant(int obsIll, out CMMISDK_Capability capability)
        {
            // obsIll selects the observer/illuminant combination. The SDK fills capability with
            // what the instrument supports for it.
            capability = new CMMISDK_Capability();
            int result = CMMISDK_JIG_API.CMMISDK_GetCapabilityOfIlluminant(_instrumentNo, obsIll, ref capability);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 測定角度設定
        /// </summary>
        /// <param name="angle">測定角度</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetMeasurementAngle(_CMMISDK_MeasAngle angle)
        {
            // The angle enum is sent as its integer value.
            int result = CMMISDK_API.CMMISDK_SetMeasurementAngle(_instrumentNo, (int)angle);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 測定角度取得
        /// </summary>
        /// <param name="angle">測定角度</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetMeasurementAngle(out _CMMISDK_MeasAngle angle)
        {
            // angle is set to 0 first, and that int is the value passed by ref to the SDK; the SDK
            // writes the instrument's angle back into it.
            angle = 0;
            var angleCs = (int)angle;
            var result = CMMISDK_API.CMMISDK_GetMeasurementAngle(_instrumentNo, ref angleCs);
            ThrowExceptionIfCommandIsFailed(result);
            angle = (_CMMISDK_MeasAngle)angleCs;
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ジョブID読み出し
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="jobId">ジョブID</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetJobId(int jobNum, out CMMISDK_Uuid jobId)
        {
            jobId = new CMMISDK_Uuid();
            int result = CMMISDK_JIG_API.CMMISDK_GetJobId(_instrumentNo, jobNum, ref jobId);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ジョブID書き込み
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="jobId">ジョブID</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetJobId(int jobNum, CMMISDK_Uuid jobId)
        {
            int result = CMMISDK_JIG_API.CMMISDK_SetJobId(_instrumentNo, jobNum, ref jobId);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 方向読み出し
        /// </summary>
        /// <param name="direction">方向</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetDirection(out _CMMISDK_Direction direction)
        {
            // DIRECTION_DP is only the starting value of the ref int. The value the SDK writes
            // back replaces it before returning.
            direction = _CMMISDK_Direction.DIRECTION_DP;
            var directionCs = (int)direction;
            var result = CMMISDK_API.CMMISDK_GetDirection(_instrumentNo, ref directionCs);
            ThrowExceptionIfCommandIsFailed(result);
            direction = (_CMMISDK_Direction)directionCs;
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 出力マイナス値設定
        /// </summary>
        /// <param name="onOff">出力マイナス値</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetOutputMuinus(_CMMISDK_OnOff onOff)
        {
            // No code check is done here, so a failure comes back only as the returned
            // ResultCodeEnum and the caller must check it.
            int result = CMMISDK_API.CMMISDK_SetOutputMinus(_instrumentNo, (int)onOff);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 出力マイナス値取得
        /// </summary>
        /// <param name="onOff">出力マイナス値</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetOutputMuinus(out _CMMISDK_OnOff onOff)
        {
            // onOff is assigned from whatever is in onOffCs after the call, even when the call
            // failed, because no code check runs here.
            var onOffCs = 0;
            int result = CMMISDK_API.CMMISDK_GetOutputMinus(_instrumentNo, ref onOffCs);
            onOff = (_CMMISDK_OnOff)onOffCs;
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ライセンス情報設定
        /// </summary>
        /// <param name="info">ライセンス情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetLicenseInfo(CMMISDK_LicenseInfo info)
        {
            // Like the output-minus methods, the license methods return the SDK code directly
            // without passing it to ThrowExceptionIfCommandIsFailed.
            int result = CMMISDK_JIG_API.CMMISDK_SetLicenseInfo(_instrumentNo, ref info);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ライセンス情報取得
        /// </summary>
        /// <param name="info">ライセンス情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetLicenseInfo(out CMMISDK_LicenseInfo info)
        {
            // On a failing code info keeps whatever the SDK left in it, starting from an empty
            // struct; only the returned code shows whether it is valid.
            info = new CMMISDK_LicenseInfo();
            int result = CMMISDK_JIG_API.CMMISDK_GetLicenseInfo(_instrumentNo, ref info);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ライセンス情報クリア
        /// </summary>
        /// <returns>実行結果</returns>
        public ResultCodeEnum ClearLicenseInfo()
        {
            // Clears the license data on the instrument; the result is returned unchecked, as in
            // the other license methods.
            int result = CMMISDK_JIG_API.CMMISDK_ClearLicenseInfo(_instrumentNo);
            return (ResultCodeEnum)result;
        }
        #endregion

        #region === MAINTENANCE METHOD ===
        /// <summary>
        /// 波長補正状態取得
        /// </summary>
        /// <param name="enable">波長補正状態</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetWavelengthCorrection(out _CMMISDK_OnOff enable)
        {
            // The state is read as an int and cast to _CMMISDK_OnOff only after the code check,
            // unlike the enum getters that assign before checking.
            int enableCs = 0;
            int result = CMMISDK_JIG_API.CMMISDK_GetWavelengthCorrection(_instrumentNo, ref enableCs);
            ThrowExceptionIfCommandIsFailed(result);
            enable = (_CMMISDK_OnOff)enableCs;
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 波長補正状態設定
        /// </summary>
        /// <param name="enable">波長補正状態</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetWavelengthCorrection(_CMMISDK_OnOff enable)
        {
            // The flag is sent as its integer value through the maintenance API.
            int result = CMMISDK_JIG_API.CMMISDK_SetWavelengthCorrection(_instrumentNo, (int)enable);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }
        #endregion

        #region === TRACEABILITY(DIAGNOSIS) METHOD ===
        /// <summary>
        /// 点検情報数取得
        /// </summary>
        /// <param name="number">点検情報数</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetTraceabilityForDiagnosis(out int number)
        {
            // The SDK writes the number of stored diagnosis records into number, which starts at
            // 0.
            number = 0;
            var result = CMMISDK_JIG_API.CMMISDK_GetTraceabilityForDiagnosis(_instrumentNo, ref number);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 点検情報読み出し
        /// </summary>
        /// <param name="num">点検情報</param>
        /// <param name="traceabilityProp">プロパティ情報</param>
        /// <param name="traceabilityDiagnosis">点検情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetTraceabilityForDiagnosisProp(int num, out CMMISDK_TraceabilityProp traceabilityProp, out CMMISDK_TraceabilityDiagnosis traceabilityDiagnosis)
        {
            // num selects which diagnosis record to read; the SDK fills the property and diagnosis
            // structs together in one call.
            traceabilityProp = new CMMISDK_TraceabilityProp();
            traceabilityDiagnosis = new CMMISDK_TraceabilityDiagnosis();
            var result = CMMISDK_JIG_API.CMMISDK_GetTraceabilityForDiagnosisProp(_instrumentNo, num, ref traceabilityProp, ref traceabilityDiagnosis);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// 機能情報取得
        /// </summary>
        /// <param name="capability">機能情報</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum GetCapabilityOfFunction(out CMMISDK_Capability capability)
        {
            // Unlike GetCapabilityOfIlluminant, no illuminant is selected; the SDK reports the
            // instrument's function capabilities.
            capability = new CMMISDK_Capability();
            var result = CMMISDK_JIG_API.CMMISDK_GetCapabilityOfFunction(_instrumentNo, ref capability);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }

        /// <summary>
        /// ファインダー情報取得
        /// </summary>
        /// <returns>ファインダー状態</returns>
        public _CMMISDK_OnOff GetFinderStatus()
        {
            // Returns the value held in the _finderStatus field without calling the SDK, so no
            // result code or code check is involved.
            return _finderStatus;
        }

        /// <summary>
        /// 点検日時設定
        /// </summary>
        /// <param name="dateTime">センサー日時</param>
        /// <returns>実行結果</returns>
        public ResultCodeEnum SetDiagnosisDate(CMMISDK_DateTime dateTime)
        {
            // The date-time struct is passed by ref from this method's own parameter, and the SDK
            // result goes through the usual code check.
            var result = CMMISDK_JIG_API.CMMISDK_SetDiagnosisDate(_instrumentNo, ref dateTime);
            ThrowExceptionIfCommandIsFailed(result);
            return (ResultCodeEnum)result;
        }
        #endregion
        #endregion
    }
}
