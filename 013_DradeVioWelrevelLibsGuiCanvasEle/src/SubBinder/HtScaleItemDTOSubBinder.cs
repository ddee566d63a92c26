/*
 * Binds serialized type names to HtScaleItemDTO_V1 in two steps: it checks the assembly name
 * against the string stored by the constructor, then checks that the short type name begins with
 * BaseTypeName.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
  public class HtScaleItemDTOSubBinder : IWelrevelSerializationSubBinder
  {
    /// <summary>
    /// This is set once in the constructor, and every binding attempt compares against it.
    /// </summary>
    string _assemblyName;

    public string BaseTypeName => IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV(17993);


    public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
    {
      t = null;

      if(assemblyName != this._assemblyName)
        return false;

      string typeName = typeFullName;

      // For "Ns.Outer+Inner" this keeps "Inner"; for "Ns.Sub.Name" it keeps "Name".
      if(typeName.Contains('+'))
        typeName = typeName.Split(new char[] { '+' })[1];
      else
        typeName = typeName.Split(new char[] { '.' }).Last();

      if(!typeName.StartsWith(this.BaseTypeName))
        return false;

      t = typeof(HtScaleItemDTO_V1);
      return true;
    }

    public HtScaleItemDTOSubBinder()
    {
      this._assemblyName = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV(9470);
    }
  }
}
