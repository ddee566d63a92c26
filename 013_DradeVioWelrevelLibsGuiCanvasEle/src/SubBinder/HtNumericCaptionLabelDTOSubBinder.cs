/*
 * Maps a serialized assembly and type name to a versioned DTO type. It rejects other assemblies
 * and any short name that does not start with BaseTypeName, then binds one exact name to V1 and
 * every other match to V2.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
  public class HtNumericCaptionLabelDTOSubBinder : IWelrevelSerializationSubBinder
  {
    string _assemblyName;

    public string BaseTypeName => IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV(17739);


    public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
    {
      t = null;

      if(assemblyName != this._assemblyName)
        return false;

      string typeName = typeFullName;

      // The '+' branch keeps the part after the first '+', so "A.B+C" gives "C"; otherwise it
      // keeps the last dotted segment.
      if(typeName.Contains('+'))
        typeName = typeName.Split(new char[] { '+' })[1];
      else
        typeName = typeName.Split(new char[] { '.' }).Last();

      if(!typeName.StartsWith(this.BaseTypeName))
        return false;

      if(typeName == IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV(17777))
      {
        t = typeof(HtNumericCaptionLabelDTO_V1);
        return true;
      }

      // Any prefixed name other than the exact V1 name lands here.
      t = typeof(HtNumericCaptionLabelDTO_V2);
      return true;
    }

    public HtNumericCaptionLabelDTOSubBinder()
    {
      this._assemblyName = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV(9470);
    }
  }
}
