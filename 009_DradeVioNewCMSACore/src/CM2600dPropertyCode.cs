using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Property codes of the CM-2600d that the program looks up in measured data.
    /// </summary>
    public static class CM2600dPropertyCode
    {
        /// <summary>
        /// Tristimulus values of the reflectance that the CM-2600d keeps with a spectrum. Core's
        /// <see cref="PropertyCode"/> has no such code, so no spectrum carries it.
        /// </summary>
        public const PropertyCode TristimulusReflectValues = (PropertyCode)9064;
    }
}
