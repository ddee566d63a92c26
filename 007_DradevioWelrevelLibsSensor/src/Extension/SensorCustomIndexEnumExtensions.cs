/*
 * Maps SensorCustomIndexEnum values to display text and hands that text out through an extension
 * method. The text comes from TheGlobalization.Default.T, which is called once for each entry when
 * the static table is first built. The table is filled in a single step during type
 * initialization. Each listed enum member is paired with the SensorCustomIndexIds identifier of
 * the same name, and nothing in the class writes to the table afterwards. DispString only reads
 * from it, so every call returns the text captured at initialization. A value with no entry comes
 * back as an empty string rather than causing an exception.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Holds the extension so that any SensorCustomIndexEnum value can be written as
    /// value.DispString(). Its only state is the private table below. No method changes the table
    /// once it is built, so all callers share one fixed mapping.
    /// </summary>
    public static class SensorCustomIndexEnumExtensions
    {
        /// <summary>
        /// Built by a collection initializer, which calls Add once for each pair, in order. Adding
        /// a key that is already present makes Add throw ArgumentException. Because this runs in
        /// the static initializer, that failure surfaces as TypeInitializationException on the
        /// first use of the class, so every new entry needs a distinct key. Each T call runs here,
        /// once, and not on each lookup. If T's result depends on the current language, the table
        /// keeps the text for the language in effect at initialization. An exception thrown by T
        /// also leaves the whole class unusable.
        /// </summary>
        private static readonly Dictionary<SensorCustomIndexEnum, string> _sensorCustomIndexDispStringTable =
    new Dictionary<SensorCustomIndexEnum, string>
    {
        { SensorCustomIndexEnum.L, TheGlobalization.Default.T(SensorCustomIndexIds.L) },
        { SensorCustomIndexEnum.A, TheGlobalization.Default.T(SensorCustomIndexIds.A) },
        { SensorCustomIndexEnum.B, TheGlobalization.Default.T(SensorCustomIndexIds.B) },
        { SensorCustomIndexEnum.C, TheGlobalization.Default.T(SensorCustomIndexIds.C) },
        { SensorCustomIndexEnum.H, TheGlobalization.Default.T(SensorCustomIndexIds.H) },
        { SensorCustomIndexEnum.HL, TheGlobalization.Default.T(SensorCustomIndexIds.HL) },
        { SensorCustomIndexEnum.HA, TheGlobalization.Default.T(SensorCustomIndexIds.HA) },
        { SensorCustomIndexEnum.HB, TheGlobalization.Default.T(SensorCustomIndexIds.HB) },
        { SensorCustomIndexEnum.X, TheGlobalization.Default.T(SensorCustomIndexIds.X) },
        { SensorCustomIndexEnum.Y, TheGlobalization.Default.T(SensorCustomIndexIds.Y) },
        { SensorCustomIndexEnum.Z, TheGlobalization.Default.T(SensorCustomIndexIds.Z) },
        { SensorCustomIndexEnum.SX, TheGlobalization.Default.T(SensorCustomIndexIds.SX) },
        { SensorCustomIndexEnum.SY, TheGlobalization.Default.T(SensorCustomIndexIds.SY) },
        { SensorCustomIndexEnum.MH, TheGlobalization.Default.T(SensorCustomIndexIds.MH) },
        { SensorCustomIndexEnum.MV, TheGlobalization.Default.T(SensorCustomIndexIds.MV) },
        { SensorCustomIndexEnum.MC, TheGlobalization.Default.T(SensorCustomIndexIds.MC) },
        { SensorCustomIndexEnum.WI_E, TheGlobalization.Default.T(SensorCustomIndexIds.WI_E) },
        { SensorCustomIndexEnum.WI_C, TheGlobalization.Default.T(SensorCustomIndexIds.WI_C) },
        { SensorCustomIndexEnum.TINT_C, TheGlobalization.Default.T(SensorCustomIndexIds.TINT_C) },
        { SensorCustomIndexEnum.YI_E, TheGlobalization.Default.T(SensorCustomIndexIds.YI_E) },
        { SensorCustomIndexEnum.YI_D, TheGlobalization.Default.T(SensorCustomIndexIds.YI_D) },
        { SensorCustomIndexEnum.YI_E98, TheGlobalization.Default.T(SensorCustomIndexIds.YI_E98) },
        { SensorCustomIndexEnum.B_E, TheGlobalization.Default.T(SensorCustomIndexIds.B_E) },
        { SensorCustomIndexEnum.B_ISO, TheGlobalization.Default.T(SensorCustomIndexIds.B_ISO) },
        { SensorCustomIndexEnum.GU, TheGlobalization.Default.T(SensorCustomIndexIds.GU) },
        { SensorCustomIndexEnum.USER_E1, TheGlobalization.Default.T(SensorCustomIndexIds.USER_E1) },
        { SensorCustomIndexEnum.USER_C1, TheGlobalization.Default.T(SensorCustomIndexIds.USER_C1) },
        { SensorCustomIndexEnum.USER_E2, TheGlobalization.Default.T(SensorCustomIndexIds.USER_E2) },
        { SensorCustomIndexEnum.USER_C2, TheGlobalization.Default.T(SensorCustomIndexIds.USER_C2) },
        { SensorCustomIndexEnum.USER_E3, TheGlobalization.Default.T(SensorCustomIndexIds.USER_E3) },
        { SensorCustomIndexEnum.USER_C3, TheGlobalization.Default.T(SensorCustomIndexIds.USER_C3) },
        { SensorCustomIndexEnum.GLOSS8, TheGlobalization.Default.T(SensorCustomIndexIds.GLOSS8) },
        { SensorCustomIndexEnum.WI_H, TheGlobalization.Default.T(SensorCustomIndexIds.WI_H) },
        { SensorCustomIndexEnum.WI_G, TheGlobalization.Default.T(SensorCustomIndexIds.WI_G) },
        { SensorCustomIndexEnum.TINT_G, TheGlobalization.Default.T(SensorCustomIndexIds.TINT_G) },
        { SensorCustomIndexEnum.BLACKNESS, TheGlobalization.Default.T(SensorCustomIndexIds.BLACKNESS) },
        { SensorCustomIndexEnum.JETNESS, TheGlobalization.Default.T(SensorCustomIndexIds.JETNESS) },
        { SensorCustomIndexEnum.BLACKNESS_HUE, TheGlobalization.Default.T(SensorCustomIndexIds.BLACKNESS_HUE) },
        { SensorCustomIndexEnum.DL, TheGlobalization.Default.T(SensorCustomIndexIds.DL) },
        { SensorCustomIndexEnum.DA, TheGlobalization.Default.T(SensorCustomIndexIds.DA) },
        { SensorCustomIndexEnum.DB, TheGlobalization.Default.T(SensorCustomIndexIds.DB) },
        { SensorCustomIndexEnum.DC, TheGlobalization.Default.T(SensorCustomIndexIds.DC) },
        { SensorCustomIndexEnum.DH, TheGlobalization.Default.T(SensorCustomIndexIds.DH) },
        { SensorCustomIndexEnum.DHL, TheGlobalization.Default.T(SensorCustomIndexIds.DHL) },
        { SensorCustomIndexEnum.DHA, TheGlobalization.Default.T(SensorCustomIndexIds.DHA) },
        { SensorCustomIndexEnum.DHB, TheGlobalization.Default.T(SensorCustomIndexIds.DHB) },
        { SensorCustomIndexEnum.DX, TheGlobalization.Default.T(SensorCustomIndexIds.DX) },
        { SensorCustomIndexEnum.DY, TheGlobalization.Default.T(SensorCustomIndexIds.DY) },
        { SensorCustomIndexEnum.DZ, TheGlobalization.Default.T(SensorCustomIndexIds.DZ) },
        { SensorCustomIndexEnum.DSX, TheGlobalization.Default.T(SensorCustomIndexIds.DSX) },
        { SensorCustomIndexEnum.DSY, TheGlobalization.Default.T(SensorCustomIndexIds.DSY) },
        { SensorCustomIndexEnum.DWI_E, TheGlobalization.Default.T(SensorCustomIndexIds.DWI_E) },
        { SensorCustomIndexEnum.DWI_C, TheGlobalization.Default.T(SensorCustomIndexIds.DWI_C) },
        { SensorCustomIndexEnum.DTINT_C, TheGlobalization.Default.T(SensorCustomIndexIds.DTINT_C) },
        { SensorCustomIndexEnum.DYI_E, TheGlobalization.Default.T(SensorCustomIndexIds.DYI_E) },
        { SensorCustomIndexEnum.DYI_D, TheGlobalization.Default.T(SensorCustomIndexIds.DYI_D) },
        { SensorCustomIndexEnum.DB_ISO, TheGlobalization.Default.T(SensorCustomIndexIds.DB_ISO) },
        { SensorCustomIndexEnum.DGU, TheGlobalization.Default.T(SensorCustomIndexIds.DGU) },
        { SensorCustomIndexEnum.MI, TheGlobalization.Default.T(SensorCustomIndexIds.MI) },
        { SensorCustomIndexEnum.DE, TheGlobalization.Default.T(SensorCustomIndexIds.DE) },
        { SensorCustomIndexEnum.CMC, TheGlobalization.Default.T(SensorCustomIndexIds.CMC) },
        { SensorCustomIndexEnum.DE94, TheGlobalization.Default.T(SensorCustomIndexIds.DE94) },
        { SensorCustomIndexEnum.DE00, TheGlobalization.Default.T(SensorCustomIndexIds.DE00) },
        { SensorCustomIndexEnum.DEH, TheGlobalization.Default.T(SensorCustomIndexIds.DEH) },
        { SensorCustomIndexEnum.DE99O, TheGlobalization.Default.T(SensorCustomIndexIds.DE99O) },
        { SensorCustomIndexEnum.STRENGTH_XYZ, TheGlobalization.Default.T(SensorCustomIndexIds.STRENGTH_XYZ) },
        { SensorCustomIndexEnum.STRENGTH_X, TheGlobalization.Default.T(SensorCustomIndexIds.STRENGTH_X) },
        { SensorCustomIndexEnum.STRENGTH_Y, TheGlobalization.Default.T(SensorCustomIndexIds.STRENGTH_Y) },
        { SensorCustomIndexEnum.STRENGTH_Z, TheGlobalization.Default.T(SensorCustomIndexIds.STRENGTH_Z) },
        { SensorCustomIndexEnum.GREYSCALE, TheGlobalization.Default.T(SensorCustomIndexIds.GREYSCALE) },
        { SensorCustomIndexEnum.DWI_G, TheGlobalization.Default.T(SensorCustomIndexIds.DWI_G) },
        { SensorCustomIndexEnum.DTINT_G, TheGlobalization.Default.T(SensorCustomIndexIds.DTINT_G) },
        { SensorCustomIndexEnum.KSSTRENGTH_DE, TheGlobalization.Default.T(SensorCustomIndexIds.KSSTRENGTH_DE) },
        { SensorCustomIndexEnum.KSSTRENGTH_MAX, TheGlobalization.Default.T(SensorCustomIndexIds.KSSTRENGTH_MAX) },
        { SensorCustomIndexEnum.KSSTRENGTH_APPARENT, TheGlobalization.Default.T(SensorCustomIndexIds.KSSTRENGTH_APPARENT) },
        { SensorCustomIndexEnum.STAIN_TEST, TheGlobalization.Default.T(SensorCustomIndexIds.STAIN_TEST) },
        { SensorCustomIndexEnum.FMC2, TheGlobalization.Default.T(SensorCustomIndexIds.FMC2) },
        { SensorCustomIndexEnum.FMC2_DL, TheGlobalization.Default.T(SensorCustomIndexIds.FMC2_DL) },
        { SensorCustomIndexEnum.FMC2_DCRG, TheGlobalization.Default.T(SensorCustomIndexIds.FMC2_DCRG) },
        { SensorCustomIndexEnum.FMC2_DCYB, TheGlobalization.Default.T(SensorCustomIndexIds.FMC2_DCYB) },
        { SensorCustomIndexEnum.WI_E96, TheGlobalization.Default.T(SensorCustomIndexIds.WI_E96) },
        { SensorCustomIndexEnum.GLOSS_8, TheGlobalization.Default.T(SensorCustomIndexIds.GLOSS_8) },
        { SensorCustomIndexEnum.DBLACKNESS, TheGlobalization.Default.T(SensorCustomIndexIds.DBLACKNESS) },
        { SensorCustomIndexEnum.DJETNESS, TheGlobalization.Default.T(SensorCustomIndexIds.DJETNESS) },
        { SensorCustomIndexEnum.DBLACKNESS_HUE, TheGlobalization.Default.T(SensorCustomIndexIds.DBLACKNESS_HUE) },
        { SensorCustomIndexEnum.DE94SP, TheGlobalization.Default.T(SensorCustomIndexIds.DE94SP) },
        { SensorCustomIndexEnum.WI_E_96, TheGlobalization.Default.T(SensorCustomIndexIds.WI_E_96) }
    };

        /// <summary>
        /// Returns the display text for e by looking it up in the table. C# does not range-check
        /// enum values, so e can be a member that was never added to the table, or an integer cast
        /// to the enum. Both cases fall through to the empty string instead of raising
        /// KeyNotFoundException. For example, SensorCustomIndexEnum.DE00 yields whatever T returned
        /// for SensorCustomIndexIds.DE00 when the table was built.
        /// </summary>
        public static string DispString(this SensorCustomIndexEnum e)
        {
            // This is the default for values that have no entry. It is an empty string rather than
            // null, so callers can concatenate it or check its length without a null check.
            string result = string.Empty;
            // The check comes before the indexer because the indexer throws KeyNotFoundException
            // for a missing key. On a miss, result keeps the empty default.
            if (_sensorCustomIndexDispStringTable.ContainsKey(e))
            {
                // The stored text is returned unchanged. Its content and language depend entirely
                // on what T produced during initialization.
                result = _sensorCustomIndexDispStringTable[e];
            }
            // This is the single exit, returning either the looked-up text or the empty default
            // set above.
            return result;
        }
    }
}
