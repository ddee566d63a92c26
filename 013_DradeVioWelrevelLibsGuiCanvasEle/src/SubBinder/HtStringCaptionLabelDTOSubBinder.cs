/*
 * Picks one of two versioned caption-label DTO types for a serialized name. Only names from the
 * constructor's assembly whose short name starts with BaseTypeName pass; an exact match to the V1
 * name yields V1, and every other passing name yields V2.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.SubBinder
{
  public class HtStringCaptionLabelDTOSubBinder : IWelrevelSerializationSubBinder
  {
    string _assemblyName;

    public string BaseTypeName => IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV(18045);


    public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
    {
      t = null;

      if(assemblyName != this._assemblyName)
        return false;

      string typeName = typeFullName;

      // The part after the first '+' or the last '.' becomes the short name checked below.
      if(typeName.Contains('+'))
        typeName = typeName.Split(new char[] { '+' })[1];
      else
        typeName = typeName.Split(new char[] { '.' }).Last();

      if(!typeName.StartsWith(this.BaseTypeName))
        return false;

      if(typeName == IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV(18095))
      {
        t = typeof(HtStringCaptionLabelDTO_V1);
        return true;
      }

      // This covers every other prefixed name, including ones whose later suffixes are not listed.
      t = typeof(HtStringCaptionLabelDTO_V2);
      return true;
    }

    public HtStringCaptionLabelDTOSubBinder()
    {
      this._assemblyName = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV(9470);
    }
  }
}
