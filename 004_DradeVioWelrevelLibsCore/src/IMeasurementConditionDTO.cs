/*
 * Serializable form of a measurement condition, which at this level carries only a settable sensor
 * id.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IMeasurementConditionDTO : IWelrevelSerializable
  {
    string SensorId { get; set; }
  }
}
