/*
 * Holds execution settings for an attributed method together with one call's context (target
 * instance, method, arguments, key), and hands that context to the MethodExecutePolicy singleton.
 * SetInitParameters has to run first, because DoExecuteCheck and Terminate read the stored fields
 * and pass them to Prepare and Terminate. Both calls pass the same Key, which links the
 * preparation to its matching termination. By default an attribute has Middle priority and is not
 * permitted in remote mode.
 */
using System;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Sensor.Atrributes
{
    [System.AttributeUsage(AttributeTargets.Method)]
    public abstract class ExecuteAttributeBase : Attribute
    {
        public enum PriorityEnum
        {
            Low = 1,
            Middle = 2,
            High = 3
        }

        public enum PermissionInRemoteModeEnum
        {
            NoPermitted,
            Permitted
        }

        /** Priority */
        private PriorityEnum _Priority;
        /** PermissionInRemoteMode */
        private PermissionInRemoteModeEnum _PermissionInRemoteMode;
        /** メソッド */
        private MethodBase _Method;
        /** メソッドを含有するインスタンス */
        private ISensor _Instance;
        /** メソッド実行時の引数 */
        private object[] _Args;
        /** メソッドの状態を一位に識別するキー */
        private Guid _methodKey;


        public ExecuteAttributeBase()
        {
            // These defaults apply unless an attribute usage sets the public Priority or
            // PermissionInRemoteMode properties as named arguments.
            Priority = PriorityEnum.Middle;
            PermissionInRemoteMode = PermissionInRemoteModeEnum.NoPermitted;
        }


        public PriorityEnum Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }


        public PermissionInRemoteModeEnum PermissionInRemoteMode
        {
            get { return _PermissionInRemoteMode; }
            set { _PermissionInRemoteMode = value; }
        }


        public void SetInitParameters(object instance, MethodBase method, object[] args, Guid key)
        {
            // Because the cast uses as, an instance that does not implement ISensor is stored as
            // null rather than throwing.
            this.Instance = instance as ISensor;
            this.Method = method;
            this.Args = args;
            this.Key = key;
        }


        public MethodBase Method
        {
            get { return _Method; }
            set { _Method = value; }
        }


        public ISensor Instance
        {
            get { return _Instance; }
            set { _Instance = value; }
        }


        public object[] Args
        {
            get { return _Args; }
            set { _Args = value; }
        }


        public Guid Key
        {
            get { return _methodKey; }
            set { _methodKey = value; }
        }

        public void DoExecuteCheck()
        {
            MethodExecutePolicy.GetInstance().Prepare(this.Key, this.Instance, this.Method, this.Args);
        }


        public void Terminate()
        {
            MethodExecutePolicy.GetInstance().Terminate(this.Key, this.Instance, this.Method);
        }
    }
}
