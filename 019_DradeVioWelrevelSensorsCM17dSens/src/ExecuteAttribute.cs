using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using MethodDecorator.Fody.Interfaces;
using System;
using System.Reflection;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
  [AttributeUsage(AttributeTargets.Method)]
  public class ExecuteAttribute : ExecuteAttributeBase, IMethodDecorator
  {
    /// <summary>
    /// A new Guid is created on each call, so every decorated invocation carries its own
    /// identifier.
    /// </summary>
    public void Init(object instance, MethodBase method, object[] args)
    {
      // pass only instance, method and args to base class.
      // if you wanna access all parameters,
      // you should also init custom parameters inside this instance.
      this.SetInitParameters(instance, method, args, Guid.NewGuid());
    }
    public void OnEntry()
    {
      this.DoExecuteCheck();
    }

    /// <summary>
    /// Terminate runs on both the exception and the normal exit path, so the check begun in OnEntry
    /// is always ended.
    /// </summary>
    public void OnException(Exception exception)
    {
      this.Terminate();
    }

    public void OnExit()
    {
      this.Terminate();
    }
  }
}
