/*
 * Resolves serialized names to HtScaleDTO_V1 when the assembly name matches the constructor's
 * string and the short type name begins with BaseTypeName.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
  public class HtScaleDTOSubBinder : IWelrevelSerializationSubBinder
  {
    string _assemblyName;

    public string BaseTypeName => IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV(17941);


    public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
    {
      t = null;

      // The comparison is exact and case-sensitive, so a null assemblyName is rejected here.
      if(assemblyName != this._assemblyName)
        return false;

      string typeName = typeFullName;

      if(typeName.Contains('+'))
        typeName = typeName.Split(new char[] { '+' })[1];
      else
        typeName = typeName.Split(new char[] { '.' }).Last();

      // A prefix match is enough, so "prefix" and "prefixV9" both bind to the V1 type.
      if(!typeName.StartsWith(this.BaseTypeName))
        return false;

      t = typeof(HtScaleDTO_V1);
      return true;
    }

    public HtScaleDTOSubBinder()
    {
      this._assemblyName = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV(9470);
    }
  }
}
