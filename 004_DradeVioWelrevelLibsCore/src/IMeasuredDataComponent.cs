/*
 * Base contract for measured-data components. Each one carries a DataAttribute and a read-only map
 * of properties keyed by PropertyCode, reached through HasProperty, Property or
 * GetPropertyOrDefault, and can convert itself into a DTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IMeasuredDataComponent
  {
    DataAttribute Attribute { get; }

    IReadOnlyDictionary<PropertyCode, IProperty> Properties { get; }

    bool HasProperty(PropertyCode code);

    IProperty Property(PropertyCode code);

    IProperty GetPropertyOrDefault(PropertyCode code, IProperty defaultValue);

    IMeasuredDataComponentDTO ToIMeasuredDataComponentDTO();
  }
}
