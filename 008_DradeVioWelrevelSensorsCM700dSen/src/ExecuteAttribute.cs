/*
 * Marks methods for MethodDecorator.Fody weaving, which calls Init, then OnEntry, then OnExit or
 * OnException, handing each step to the shared sensor attribute base.
 */
using System;
using System.Reflection;
using MethodDecorator.Fody.Interfaces;
using DradeVio.Welrevel.Libs.Sensor.Atrributes;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ExecuteAttribute : ExecuteAttributeBase, IMethodDecorator
    {
        public void Init(object instance, MethodBase method, object[] args)
        {
            // A fresh Guid is generated on every call, so each invocation gets its own identifier.
            SetInitParameters(instance, method, args, System.Guid.NewGuid());
        }
        public void OnEntry() { DoExecuteCheck(); }
        /// <summary>
        /// Both failure and normal exit call Terminate, so it runs on either path.
        /// </summary>
        public void OnException(Exception exception) { Terminate(); }
        public void OnExit() { Terminate(); }
    }
}
