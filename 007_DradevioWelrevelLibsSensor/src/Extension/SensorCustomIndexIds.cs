/*
 * Holds string constants whose values are the fixed prefix IDS_LIBS_SENSOR_CUSTOM_INDEX_ followed
 * by the constant's own name, so code can refer to an index's display id by a compile-time name.
 * Because the members are const, their values are copied into every assembly that uses them, and a
 * changed value reaches those callers only after they are recompiled.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Display string ids of the indexes an instrument can report, one per SensorCustomIndexEnum
    /// member of the same name.
    /// </summary>
    public static class SensorCustomIndexIds
    {
        /// <summary>
        /// L through HB form the first block; DL through DHB further down repeat these names with a
        /// leading D, each with its own separate string.
        /// </summary>
        public const string L = "IDS_LIBS_SENSOR_CUSTOM_INDEX_L";
        public const string A = "IDS_LIBS_SENSOR_CUSTOM_INDEX_A";
        public const string B = "IDS_LIBS_SENSOR_CUSTOM_INDEX_B";
        public const string C = "IDS_LIBS_SENSOR_CUSTOM_INDEX_C";
        public const string H = "IDS_LIBS_SENSOR_CUSTOM_INDEX_H";
        public const string HL = "IDS_LIBS_SENSOR_CUSTOM_INDEX_HL";
        public const string HA = "IDS_LIBS_SENSOR_CUSTOM_INDEX_HA";
        public const string HB = "IDS_LIBS_SENSOR_CUSTOM_INDEX_HB";
        /// <summary>
        /// X, Y, Z, SX and SY also have D-prefixed counterparts further down, DX through DSY.
        /// </summary>
        public const string X = "IDS_LIBS_SENSOR_CUSTOM_INDEX_X";
        public const string Y = "IDS_LIBS_SENSOR_CUSTOM_INDEX_Y";
        public const string Z = "IDS_LIBS_SENSOR_CUSTOM_INDEX_Z";
        public const string SX = "IDS_LIBS_SENSOR_CUSTOM_INDEX_SX";
        public const string SY = "IDS_LIBS_SENSOR_CUSTOM_INDEX_SY";
        public const string MH = "IDS_LIBS_SENSOR_CUSTOM_INDEX_MH";
        public const string MV = "IDS_LIBS_SENSOR_CUSTOM_INDEX_MV";
        public const string MC = "IDS_LIBS_SENSOR_CUSTOM_INDEX_MC";
        /// <summary>
        /// WI_E, WI_C, TINT_C, YI_E and YI_D reappear with a D prefix later, as do B_ISO and GU;
        /// YI_E98 and B_E have no D-prefixed form.
        /// </summary>
        public const string WI_E = "IDS_LIBS_SENSOR_CUSTOM_INDEX_WI_E";
        public const string WI_C = "IDS_LIBS_SENSOR_CUSTOM_INDEX_WI_C";
        public const string TINT_C = "IDS_LIBS_SENSOR_CUSTOM_INDEX_TINT_C";
        public const string YI_E = "IDS_LIBS_SENSOR_CUSTOM_INDEX_YI_E";
        public const string YI_D = "IDS_LIBS_SENSOR_CUSTOM_INDEX_YI_D";
        public const string YI_E98 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_YI_E98";
        public const string B_E = "IDS_LIBS_SENSOR_CUSTOM_INDEX_B_E";
        public const string B_ISO = "IDS_LIBS_SENSOR_CUSTOM_INDEX_B_ISO";
        public const string GU = "IDS_LIBS_SENSOR_CUSTOM_INDEX_GU";
        /// <summary>
        /// The USER ids come in numbered E/C pairs from 1 to 3, with E before C within each number.
        /// </summary>
        public const string USER_E1 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_USER_E1";
        public const string USER_C1 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_USER_C1";
        public const string USER_E2 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_USER_E2";
        public const string USER_C2 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_USER_C2";
        public const string USER_E3 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_USER_E3";
        public const string USER_C3 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_USER_C3";
        /// <summary>
        /// GLOSS8 and the later GLOSS_8 are separate constants with different string values, so
        /// code that matches on one will not match the other.
        /// </summary>
        public const string GLOSS8 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_GLOSS8";
        /// <summary>
        /// WI_G and TINT_G follow the USER pairs, and their D-prefixed forms DWI_G and DTINT_G
        /// appear only near the end of the list.
        /// </summary>
        public const string WI_H = "IDS_LIBS_SENSOR_CUSTOM_INDEX_WI_H";
        public const string WI_G = "IDS_LIBS_SENSOR_CUSTOM_INDEX_WI_G";
        public const string TINT_G = "IDS_LIBS_SENSOR_CUSTOM_INDEX_TINT_G";
        /// <summary>
        /// BLACKNESS, JETNESS and BLACKNESS_HUE are matched by DBLACKNESS, DJETNESS and
        /// DBLACKNESS_HUE much further down.
        /// </summary>
        public const string BLACKNESS = "IDS_LIBS_SENSOR_CUSTOM_INDEX_BLACKNESS";
        public const string JETNESS = "IDS_LIBS_SENSOR_CUSTOM_INDEX_JETNESS";
        public const string BLACKNESS_HUE = "IDS_LIBS_SENSOR_CUSTOM_INDEX_BLACKNESS_HUE";
        /// <summary>
        /// DL to DGU repeat the earlier names with a leading D in their original order, skipping
        /// MH, MV, MC, YI_E98 and B_E.
        /// </summary>
        public const string DL = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DL";
        public const string DA = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DA";
        public const string DB = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DB";
        public const string DC = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DC";
        public const string DH = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DH";
        public const string DHL = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DHL";
        public const string DHA = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DHA";
        public const string DHB = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DHB";
        public const string DX = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DX";
        public const string DY = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DY";
        public const string DZ = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DZ";
        public const string DSX = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DSX";
        public const string DSY = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DSY";
        public const string DWI_E = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DWI_E";
        public const string DWI_C = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DWI_C";
        public const string DTINT_C = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DTINT_C";
        public const string DYI_E = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DYI_E";
        public const string DYI_D = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DYI_D";
        public const string DB_ISO = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DB_ISO";
        public const string DGU = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DGU";
        public const string MI = "IDS_LIBS_SENSOR_CUSTOM_INDEX_MI";
        /// <summary>
        /// DE through DE99O, and the later DE94SP, have no counterpart without the DE prefix in
        /// this class.
        /// </summary>
        public const string DE = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DE";
        public const string CMC = "IDS_LIBS_SENSOR_CUSTOM_INDEX_CMC";
        public const string DE94 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DE94";
        public const string DE00 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DE00";
        public const string DEH = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DEH";
        public const string DE99O = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DE99O";
        /// <summary>
        /// STRENGTH_XYZ is followed by one STRENGTH id each for X, Y and Z.
        /// </summary>
        public const string STRENGTH_XYZ = "IDS_LIBS_SENSOR_CUSTOM_INDEX_STRENGTH_XYZ";
        public const string STRENGTH_X = "IDS_LIBS_SENSOR_CUSTOM_INDEX_STRENGTH_X";
        public const string STRENGTH_Y = "IDS_LIBS_SENSOR_CUSTOM_INDEX_STRENGTH_Y";
        public const string STRENGTH_Z = "IDS_LIBS_SENSOR_CUSTOM_INDEX_STRENGTH_Z";
        public const string GREYSCALE = "IDS_LIBS_SENSOR_CUSTOM_INDEX_GREYSCALE";
        public const string DWI_G = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DWI_G";
        public const string DTINT_G = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DTINT_G";
        public const string KSSTRENGTH_DE = "IDS_LIBS_SENSOR_CUSTOM_INDEX_KSSTRENGTH_DE";
        public const string KSSTRENGTH_MAX = "IDS_LIBS_SENSOR_CUSTOM_INDEX_KSSTRENGTH_MAX";
        public const string KSSTRENGTH_APPARENT = "IDS_LIBS_SENSOR_CUSTOM_INDEX_KSSTRENGTH_APPARENT";
        public const string STAIN_TEST = "IDS_LIBS_SENSOR_CUSTOM_INDEX_STAIN_TEST";
        /// <summary>
        /// The plain FMC2 id comes first, followed by three ids that add a suffix to it.
        /// </summary>
        public const string FMC2 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_FMC2";
        public const string FMC2_DL = "IDS_LIBS_SENSOR_CUSTOM_INDEX_FMC2_DL";
        public const string FMC2_DCRG = "IDS_LIBS_SENSOR_CUSTOM_INDEX_FMC2_DCRG";
        public const string FMC2_DCYB = "IDS_LIBS_SENSOR_CUSTOM_INDEX_FMC2_DCYB";
        public const string WI_E96 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_WI_E96";
        public const string GLOSS_8 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_GLOSS_8";
        public const string DBLACKNESS = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DBLACKNESS";
        public const string DJETNESS = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DJETNESS";
        public const string DBLACKNESS_HUE = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DBLACKNESS_HUE";
        public const string DE94SP = "IDS_LIBS_SENSOR_CUSTOM_INDEX_DE94SP";
        /// <summary>
        /// WI_E_96 differs from WI_E96 only by an underscore, in both its name and its value, so
        /// the two are distinct ids.
        /// </summary>
        public const string WI_E_96 = "IDS_LIBS_SENSOR_CUSTOM_INDEX_WI_E_96";
    }
}
