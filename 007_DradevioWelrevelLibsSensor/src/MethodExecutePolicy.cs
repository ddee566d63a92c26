/*
 * Gates sensor method calls by priority and remote-mode permission and records which calls are in
 * progress. A caller invokes Prepare with a fresh Guid before running a sensor method and
 * Terminate with the same Guid afterwards. Prepare reads the method's ExecuteAttributeBase and
 * throws if a running call on the same sensor outranks it, or if the sensor is in remote trigger
 * mode without permission; otherwise it records the call. The records live in one dictionary
 * shared through the single instance from GetInstance and guarded by _lockObject, and an entry
 * whose Terminate is never called keeps affecting later checks for that sensor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Linq;

using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// メソッドの実行ポリシー
    /// </summary>
    public class MethodExecutePolicy
    {
        #region Fields
        /// <summary>
        /// class情報格納クラス
        /// </summary>
        private class Info
        {
            /// <summary>
            /// Typed as Object, so the == in GetTargetInfoList compares references: only the same
            /// sensor instance matches.
            /// </summary>
            public Object Sensor { get; set; }
            public MethodBase Method { get; set; }
            public ExecuteAttributeBase.PriorityEnum Priority { get; set; }

            /// <summary>
            /// 実行情報クラスのコンストラクタ
            /// </summary>
            /// <param name="sensor">実行センサ</param>
            /// <param name="method">実行メソッド</param>
            /// <param name="priority">実行優先度</param>
            public Info(ISensor sensor, MethodBase method, ExecuteAttributeBase.PriorityEnum priority)
            {
                this.Sensor = sensor;
                this.Method = method;
                this.Priority = priority;
            }
        }

        /// <summary>
        /// このクラスのインスタンス
        /// </summary>
        private static MethodExecutePolicy _this;

        /// <summary>
        /// In-flight calls keyed by the Guid the caller gives Prepare, one entry per Prepare that
        /// has not yet been matched by Terminate.
        /// </summary>
        private Dictionary<Guid, Info> _dic = null;

        private Object _lockObject;

        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private MethodExecutePolicy()
        {
            this._lockObject = new object();
            this._dic = new Dictionary<Guid, Info>();
        }

        /// <summary>
        /// インスタンス取得
        /// </summary>
        public static MethodExecutePolicy GetInstance()
        {
            if (_this == null)
            {
                _this = new MethodExecutePolicy();
            }

            return _this;
        }
        #endregion

        #region Methods
        /// <summary>
        /// 実行前に呼び出す
        /// </summary>
        public void Prepare(Guid guid, ISensor sensor, MethodBase method, object[] args)
        {
            // 実行優先度の取得
            ExecuteAttributeBase.PriorityEnum priority = GetExecutePriority(method);

            // The priority check, the remote-mode check and Add run under one lock, so two callers
            // cannot both pass the check before either is recorded; the nested locks in
            // GetTargetInfoList and Add re-enter the same monitor on this thread.
            lock (this._lockObject)
            {
            // 実行優先順位の確認
            if (!GetInstance().EnabledExecute(sensor, priority))
            {
                // Exception実行中の測定よりも優先度が低いためExceptionを発行する。
                throw new OperationBusyException(sensor.GetType().ToString() + "." + method.Name + " があるため測定を行えません。");
            }

            // リモートモード中か確認
            if (sensor.Status.IsRemoteTriggerMode)
            {
                ExecuteAttributeBase.PermissionInRemoteModeEnum permission = GetExecutePermissionOfRemoteMode(method);

                // Only an explicit Permitted passes; a method without the attribute gets
                // NoPermitted and is rejected while the sensor is in remote trigger mode.
                if (permission != ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)
                {
                    // Exceptionリモートモード中に実行不可能なため
                    throw new RemoteMeasurementExecutingSensorException(sensor.GetType().ToString() + "." + method.Name + "の実行は、リモートモード中は許可されていません。");
                }
            }

            // 測定情報管理クラスに実行開始をレポートする
            Add(guid, sensor, method, priority);
            }
        }

        /// <summary>
        /// 実行終了後に呼び出す
        /// </summary>
        public void Terminate(Guid guid, ISensor sensor, MethodBase method)
        {
            // Removes by Guid only; an unknown or already removed Guid leaves the dictionary
            // unchanged.
            Remove(guid);
        }

        /// <summary>
        /// センサが測定中の動作であるかを判定する
        /// </summary>
        public bool IsRunningMeasure(ISensor sensor)
        {
            // Matches on the method name alone, so any running method called Measure on this
            // sensor counts, whatever its overload.
            return IsRunningMethod(sensor, "Measure");
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// 実行情報管理クラスに情報を追加する
        /// </summary>
        /// <param name="guid">実行インスタンスの識別子</param>
        /// <param name="sensor">実行センサ</param>
        /// <param name="method">実行メソッド</param>
        /// <param name="priority">実行優先度</param>
        private void Add(Guid guid, ISensor sensor, MethodBase method, ExecuteAttributeBase.PriorityEnum priority)
        {
            lock (this._lockObject)
            {
                // Dictionary.Add throws ArgumentException if the Guid is already present, so each
                // Prepare needs its own Guid.
                this._dic.Add(guid, new Info(sensor, method, priority));
            }
        }

        /// <summary>
        /// 実行情報管理クラスから情報を削除する
        /// </summary>
        /// <param name="guid">実行インスタンスの識別子</param>
        private bool Remove(Guid guid)
        {
            lock (this._lockObject)
            {
                return _dic.Remove(guid);
            }
        }

        /// <summary>
        /// 実行中の処理に対して、実行が優先されているかを判定する
        /// </summary>
        /// <param name="sensor">実行センサ</param>
        /// <param name="priority">実行優先度</param>
        /// <returns>実行を許可する場合はtrue、許可しない場合はfalse</returns>
        private bool EnabledExecute(ISensor sensor, ExecuteAttributeBase.PriorityEnum priority)
        {
            // 対象センサで実行中のものを順に確認する。
            foreach (MethodExecutePolicy.Info info in this.GetTargetInfoList(sensor))
            {
                // 優先度が低いものは実行中にすることが出来ない。
                if (priority == ExecuteAttributeBase.PriorityEnum.Low)
                {
                    // This is reached only inside the loop, so Low is refused whenever the sensor
                    // has any running entry and allowed when it has none.
                    return false;
                }

                // Refuses when the running entry's priority has a greater enum value than the
                // requested one; equal priorities pass, so two calls of the same priority can run
                // together on one sensor.
                if (info.Priority.CompareTo(priority) == 1)
                {
                    // 実行中のものよりも優先度が下の場合はfalse
                    return false;
                }
            }

            // No running entry outranked the request, which includes the case of no entries at
            // all.
            return true;
        }

        /// <summary>
        /// 実行情報リストから対象のセンサのリストを取得する
        /// </summary>
        /// <param name="sensor">対象のセンサ</param>
        /// <returns>対象のセンサの実行情報リスト</returns>
        private IEnumerable<Info> GetTargetInfoList(ISensor sensor)
        {
            // Being an iterator, this takes the lock when enumeration starts and releases it when
            // the loop finishes or is left early, since foreach disposes the enumerator.
            lock (this._lockObject)
            {
                foreach (Info info in this._dic.Values)
                {
                    // 対象となっているセンサの情報のみを返す
                    if (info.Sensor == sensor)
                    {
                        yield return info;
                    }
                }
            }
        }

        /// <summary>
        /// センサが実行しているメソッドが同じであるか判定する
        /// </summary>
        /// <returns>同じメソッドならTrue、そうでなければFalse</returns>
        private bool IsRunningMethod(ISensor sensor, string methodName)
        {
            // A null methodName makes the comparison yield null, which never equals 0, so the
            // result is false.
            foreach (Info info in this.GetTargetInfoList(sensor))
            {
                // 取得できるのは実行中のものだけ
                if (0 == methodName?.CompareTo(info.Method.Name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 実行優先度の取得を行う
        /// </summary>
        /// <returns>実行優先度(アトリビュートが見つからなければMiddle)</returns>
        private ExecuteAttributeBase.PriorityEnum GetExecutePriority(MethodBase targetMethod)
        {
            StringBuilder sb = new StringBuilder();
            string targetMethodName = targetMethod.Name;
            sb.Append(targetMethodName + "の優先度");

            // Middle is the default when the method carries no ExecuteAttributeBase or derived
            // attribute.
            ExecuteAttributeBase.PriorityEnum priority = ExecuteAttributeBase.PriorityEnum.Middle;

            // Attribute.GetCustomAttribute also finds attributes derived from ExecuteAttributeBase
            // and throws AmbiguousMatchException when the method has more than one.
            ExecuteAttributeBase attribute =
                Attribute.GetCustomAttribute(targetMethod, typeof(ExecuteAttributeBase)) as ExecuteAttributeBase;

            if (attribute != null)
            {
                priority = attribute.Priority;
            }
            else
            {
                sb.Append("(属性なし)");

                sb.Insert(0, "[属性なし]");
                priority = ExecuteAttributeBase.PriorityEnum.Middle;
            }

            sb.Append(priority);

            return priority;
        }

        /// <summary>
        /// リモートモード実行許可を取得
        /// </summary>
        /// <returns>リモートモード実行許可(アトリビュートが見つからなければNoPermitted)</returns>
        private ExecuteAttributeBase.PermissionInRemoteModeEnum GetExecutePermissionOfRemoteMode(MethodBase targetMethod)
        {
            ExecuteAttributeBase.PermissionInRemoteModeEnum permission = ExecuteAttributeBase.PermissionInRemoteModeEnum.NoPermitted;

            ExecuteAttributeBase attribute =
                Attribute.GetCustomAttribute(targetMethod, typeof(ExecuteAttributeBase)) as ExecuteAttributeBase;

            if (attribute != null)
            {
                permission = attribute.PermissionInRemoteMode;
            }
            else
            {
                // リモートモード中の実行を不許可にする
                permission = ExecuteAttributeBase.PermissionInRemoteModeEnum.NoPermitted;
            }

            return permission;
        }

        #endregion
    }
}
