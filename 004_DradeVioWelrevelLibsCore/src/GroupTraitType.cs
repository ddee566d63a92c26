/*
 * Names the group traits of measurement conditions, such as specular components, UV settings,
 * multi-angle layouts, opacity and haze, and marks the enum with the Flags attribute.
 */
using System;

namespace DradeVio.Welrevel.Libs.Core
{
  [Flags]
  public enum GroupTraitType
  {
    None,
    SpecularComponents = 2,
    UvSettings = 3,
    Multi3Angle = 4,
    Multi6AngleL = 5,
    Multi6AngleDP = 6,
    Multi6AngleLR = 7,
    Opacity = 8,
    Haze = 9,
    // No native counterpart: multiple-aperture and patch-array data.
    MultipleAperture = 10, PatchArray = 11,
  }
}
