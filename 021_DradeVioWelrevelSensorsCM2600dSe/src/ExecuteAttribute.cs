/*
 * Marks methods whose calls run through the MethodDecorator.Fody hooks: Init stores the call's
 * instance, method and arguments with a new Guid, OnEntry runs the base execute check, and either
 * exit, normal or by exception, ends with Terminate.
 */
using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using MethodDecorator.Fody.Interfaces;
using System;
using System.Reflection;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// The class for Execute attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ExecuteAttribute : ExecuteAttributeBase, IMethodDecorator
    {
        #region IMethodDecorator

        public void Init(object instance, MethodBase method, object[] args)
        {
            // Store data
            SetInitParameters(instance, method, args, Guid.NewGuid());
        }

        public void OnEntry()
        {
            DoExecuteCheck();
        }

        public void OnException(Exception exception)
        {
            // Same cleanup as OnExit, so a thrown exception still ends the call's execute state.
            Terminate();
        }

        public void OnExit()
        {
            Terminate();
        }

        #endregion
    }
}
