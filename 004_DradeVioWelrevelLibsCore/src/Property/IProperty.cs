/*
 * One property of measured data: its PropertyCode id, whether its scope is a component or the
 * whole data, a display string, and a DTO.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;

namespace DradeVio.Welrevel.Libs.Core.Property
{
  public interface IProperty
  {
    PropertyCode ID { get; }

    PropertyScope Scope { get; }

    string DispString { get; }

    IPropertyDTO ToIPropertyDTO();
  }
}
