/*
 * Answers whether an integer code is available in a given WelrevelProductState edition, using
 * three static tables of Entry rows: one for feature codes, one for color indexes and one for
 * illuminat codes. Each table is a Dictionary built once from a collection initializer and only
 * read afterwards. The three Is...Available extension methods share one pattern: look the code up,
 * return false on a miss, otherwise return the single flag that matches Pro, Lite, Trial or
 * Viewer, with Viewer reading Free. The feature table also feeds two exports: per-role flags for
 * rows marked for permission use, and a name for every feature code.
 */
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// Extension methods for <see cref="WelrevelProductState"/>.
    /// </summary>
    public static class WelrevelProductStateExtension
    {
        /// <summary>
        /// Single shared feature table behind IsFeatureAvailable, GetAllFeatureEntry and
        /// GetFeatureNameDict. Static field initializers run once, before this class is first used,
        /// so the dictionary inside is built a single time for the whole process. If building it
        /// throws, for example because the initializer adds a key that is already present, the
        /// exception surfaces as a TypeInitializationException. Every later call into this class
        /// then fails the same way, including the color and illuminat queries, not just the feature
        /// lookups.
        /// </summary>
        private static ProductStateToFeatureMap _feature = new ProductStateToFeatureMap();
        /// <summary>
        /// Shared color table, read only by IsIndexAvailable. It is built in the same static
        /// initialization pass as the other two tables, so an exception while building any one of
        /// them makes the whole class unusable. The field is not readonly, but nothing in this
        /// class assigns it after initialization, so each lookup sees the rows exactly as the
        /// initializer wrote them.
        /// </summary>
        private static ProductStateToColorMap _color = new ProductStateToColorMap();
        /// <summary>
        /// Shared illuminat table, read only by IsIlluminatAvailable. Its keys are small positive
        /// codes. Any value not listed in its initializer, including zero and negative numbers, is
        /// reported as unavailable for every edition.
        /// </summary>
        private static ProductStateToIlluminatMap _illuminat = new ProductStateToIlluminatMap();

        /// <summary>
        /// Immutable row type used by all three tables: four edition flags, a flag that marks the
        /// row for the permission export, a display name and three role flags. Because it is a
        /// readonly struct, each TryGetValue hands back a copy, and nothing can alter a stored row
        /// once the table is built. A default Entry, which TryGetValue produces on a miss, has
        /// every flag false and a null Name. The query methods never read that default value,
        /// because they return before reaching their switch.
        /// </summary>
        internal readonly struct Entry
        {
            /// <summary> To be Pro(Acommodated) </summary>
            private readonly bool _pro;
            /// <summary> To be Lite(Acommodated) </summary>
            private readonly bool _lite;

            /// <summary> To be Viewer(Acommodated) </summary>
            private readonly bool _free;
            /// <summary> To be Trial(Acommodated) </summary>
            private readonly bool _trial;
            /// <summary>
            /// Marks a feature row for GetUsePermissionEntry. Rows with false here are left out of
            /// that export entirely, yet they still answer edition queries normally. Every row in
            /// the color and illuminat tables passes false in this position.
            /// </summary>
            private readonly bool _isUsePermission;

            /// <summary>
            /// Label for the row. Within this class, only GetFeatureNameDict reads it, and only for
            /// feature rows. The same name appears on several codes, so a name cannot be mapped
            /// back to a unique code. The parameter defaults to the literal "funcName", but every
            /// table row passes its own name.
            /// </summary>
            private readonly string _name;

            /// <summary> Value of useable from the edition of Administrator </summary>
            private readonly bool _administrator;
            /// <summary>
            /// Role flag exported as the manager column by GetUsePermissionEntry. It defaults to
            /// true when the argument is omitted. Every feature row passes true in this position,
            /// so the exported manager value is the same for every exported code.
            /// </summary>
            private readonly bool _manager;
            /// <summary>
            /// Role flag exported as the worker column. Unlike the other two role flags, many
            /// feature rows set it to false, code 101 among them. As a result,
            /// GetUsePermissionEntry can report a feature as open to administrators and managers
            /// but not to workers.
            /// </summary>
            private readonly bool _worker;

            /// <summary>
            /// The parameter order is pro, lite, trial, free, which differs from the order the
            /// fields are declared in: the third positional argument is trial and the fourth is
            /// free. Every table row is written positionally, so a row reading (true, false, true,
            /// false, ...) means Pro yes, Lite no, Trial yes, Viewer no. Swapping the third and
            /// fourth values while editing a row silently changes which edition gains access.
            /// Edition flags default to false and role flags to true when omitted.
            /// </summary>
            public Entry(bool pro = false, bool lite = false, bool trial = false, bool free = false, 
                bool isUsePermission = false, string name = "funcName",
                bool administrator = true, bool manager = true, bool worker = true)
            {
                // Each argument is stored exactly as given, with no validation or derived values.
                // The literal arguments in the table rows are therefore the only source for every
                // flag that a query returns.
                _pro = pro;
                // Stores the second positional argument, which the three query methods return for
                // WelrevelProductState.Lite.
                _lite = lite;
                // Takes the fourth positional argument, not the third. IsFeatureAvailable,
                // IsIndexAvailable and IsIlluminatAvailable read it through Free when the state is
                // Viewer.
                _free = free;
                // Takes the third positional argument, which the query methods return for
                // WelrevelProductState.Trial.
                _trial = trial;
                // Fifth positional argument. It controls inclusion in the role-permission export
                // only and has no effect on any edition query.
                _isUsePermission = isUsePermission;
                // Stored without checks. A null name would be kept as is and later copied into the
                // GetFeatureNameDict result as a null value, which Dictionary accepts in the value
                // position.
                _name = name;
                // The role fields are assigned in a different order from the parameters, which has
                // no effect: each field is independent and set exactly once.
                _manager = manager;
                // Administrator flag, exported under the Locale.Admin key. Every feature row
                // passes true here.
                _administrator = administrator;
                // Worker flag, the ninth positional argument and the last one in each table row.
                _worker = worker;
            }

            /// <summary>
            /// Returned for WelrevelProductState.Pro by all three query methods.
            /// </summary>
            public bool Pro => _pro;
            /// <summary>
            /// Returned for WelrevelProductState.Lite.
            /// </summary>
            public bool Lite => _lite;
            /// <summary>
            /// Returned for WelrevelProductState.Trial.
            /// </summary>
            public bool Trial => _trial;
            /// <summary>
            /// Returned for WelrevelProductState.Viewer. The switches map Viewer, not any member
            /// named Free, to this property, so this is the only route by which the flag is read.
            /// </summary>
            public bool Free => _free;
            /// <summary>
            /// Filter used by GetUsePermissionEntry. Nothing else in this class reads it.
            /// </summary>
            public bool IsUsePermission => _isUsePermission;
            /// <summary>
            /// Value copied into the GetFeatureNameDict result for each feature code.
            /// </summary>
            public string Name => _name;
            /// <summary>
            /// Becomes the value under the Locale.Admin key in each exported permission row.
            /// </summary>
            public bool Administrator => _administrator;
            /// <summary>
            /// Becomes the value under the Locale.Manager key in each exported permission row.
            /// </summary>
            public bool Manager => _manager;
            /// <summary>
            /// Becomes the value under the Locale.Worker key in each exported permission row.
            /// </summary>
            public bool Worker => _worker;
        }

        /// <summary>
        /// Holds the feature-code table. It is the only one of the three tables that offers exports
        /// in addition to lookup. One instance lives in the static _feature field. Its export
        /// methods read _entries and build fresh result dictionaries, so callers never receive a
        /// reference to the internal table and cannot change later lookups through a returned
        /// result.
        /// </summary>
        internal class ProductStateToFeatureMap
        {
            /// <summary>
            /// Keys are the feature codes passed to IsFeatureAvailable; values follow the
            /// constructor order pro, lite, trial, free, isUsePermission, name, administrator,
            /// manager, worker. For example, code 101 is (true, false, true, false, true,
            /// Locale.Med_Rt, true, true, false): Pro and Trial may use it, Lite and Viewer may
            /// not, it appears in the permission export, and workers are marked false there. The
            /// initializer calls Add for each pair, so repeating a key throws during class
            /// initialization. Key 0 is a row that opens to all four editions.
            /// </summary>
            private Dictionary<int, Entry> _entries = new Dictionary<int, Entry>
            {
                // Measurement
                // Sample Rt = 101(Rt DocName)
                { 101, new Entry(true, false, true, false, true, Locale.Med_Rt,         true,   true,  false) },
                // Sample Rd = 102(Rd DocName)
                { 102, new Entry(true, false, true, false, true, Locale.Med_Rd,         true,   true,  false) },
                // Sample T  = 103( T DocName)
                { 103, new Entry(true, false, true, false, true, Locale.Med_T,          true,   true,  false) },

                // Preview = 201(Spectral curve)
                { 201, new Entry(true,  true,  true, true,  false, Locale.SpectralCurve, true,   true,  true) },
                // Preview = 202(Spectral curve graph)
                { 202, new Entry(true,  true,  true, true,  false, Locale.SpectralCurve, true,   true,  true) },
                // TEST = 10000
                { 10000, new Entry(true, true, true, true,  true, Locale.ColorValue,     true,   true,  true) },
                // TEST = 10003
                { 10003, new Entry(true, true, true, true,  true, Locale.CIE76,          true,   true,  true) },
                // TEST = 10001
                { 10001, new Entry(true, true, true, true,  false, Locale.SpectralCurve, true,   true,  true) },
                // TEST = 10101
                { 10101, new Entry(true, true, true, false,  true, Locale.Detail,        true,   true,  true) },
                // TEST = 10103
                { 10103, new Entry(true, true, true, false,  true, Locale.Histogram,     true,   true,  true) },
                // TEST = 10104
                { 10104, new Entry(true, false, true, false,  true, Locale.Chromaticity, true,   true,  false) },
                // TEST = 10105
                { 10105, new Entry(true, false, true, false,  true, Locale.Metameris,    true,   true,  false) },

                // ChromaticityTolerance = 10106
                { 10106, new Entry(true, false, true, false,  true, Locale.ToleranceLab,      true,   true,  false) },

                // L*ab = 10107
                { 10107, new Entry(true, false, true, false,  true, Locale.CIE76,               true,   true,  false) },

                // Sample T  = 10110( 10110 DocName)
                { 10110, new Entry(true, true, true, true, true, Locale.T2,             true,   true,  true) },

                // TEST = 10111
                { 10111, new Entry(true, true, true, true,  false, Locale.SpectralCurve, true,   true,  true) },
                // TEST = 10120
                { 10120, new Entry(true, true, true, false,  false, Locale.SpectralCurve, true,   true,  true) },
                // TEST = 10121
                { 10121, new Entry(true, true, true, false,  false, Locale.SpectralCurve, true,   true,  true) },
                // Preview = 10131(Nx.my-1)
                { 10131, new Entry(true, true, true, true, true, Locale.Why_NxMyMinus1,   true,   true,  true) },
                // Preview = 10132(Nx.my-2)
                { 10132, new Entry(true, true, true, true, true, Locale.Why_NxMyMinus2,   true,   true,  true) },
                // TEST = 10140
                { 10140, new Entry(true, true, true, true, true, Locale.DocColorFormula,  true,   true,  true) },
                // TEST = 10141
                { 10141, new Entry(true, true, true, true, true, Locale.Med_Concentration, true,   true,  true) },
                // TEST = 10142
                { 10142, new Entry(true, true, true, true, true, Locale.Med_Med,          true,   true,  true) },
                // TEST = 10150
                { 10150, new Entry(true, true, true, false,  true, Locale.Med_ColorValueNormalize,   true,   true,  true) },
                // TEST = 10152
                { 10152, new Entry(true, true, true, false,  true, Locale.Rt_Rd_CIE_Spectrum,          true,   true,  true) },
                // TEST = 10202
                { 10202, new Entry(true, true, true, false,  true, Locale.RelateColor,   true,   true,  true) },
                // TEST = 10203（M1M2 OriginalDocument）
                { 10203, new Entry(true, true, true, true,  true,  Locale.F_Test_Analyze,    true,   true,  true) },
                // TEST = 10204
                { 10204, new Entry(true, true, true, false, true,  Locale.F_Doc_DetailFunction,            true,   true,  false) },
                // TEST = 10205
                { 10205, new Entry(true, true, true, false,  true, Locale.F_Test_Analyze,    true,   true,  true) },
                // TEST = 10206
                { 10206, new Entry(true, true, true, false,  false, Locale.F_Material_SetArea,  true,   true,  true) },
                // TEST = 10207
                { 10207, new Entry(true, false, true, false,  true, Locale.DensityControl,    true,   true,  true) },
                // TEST = 10208
                { 10208, new Entry(true, false, true, false,  true, Locale.DensityAdjust, true,   true,  true) },
                // TEST = 10209
                { 10209, new Entry(true, true, true, false,  false, Locale.RelateColor,          true,   true,  true) },
                // TEST = 10210
                { 10210, new Entry(true, true, true, false,  true, Locale.ColorValueAlarm,   true,   true,  false) },
                // TEST = 10211
                { 10211, new Entry(true, false, true, false,  true, Locale.DensityGraph,   true,   true,  false) },
                // TEST = 10212
                { 10212, new Entry(true, true, true, false,  true, Locale.RelateColor,   true,   true,  false) },
                // TEST = 10213
                { 10213, new Entry(true, true, true, false,  true, Locale.RelateColor_Rt_rainbow_nx,   true,   true,  false) },
                // TEST = 10220
                { 10220, new Entry(true, true, true, false,  true, Locale.AlertShowsColor,   true,   true,  true) },
                // TEST = 10221
                { 10221, new Entry(true, true, true, false,  true, Locale.AlertShowsColor,   true,   true,  true) },
                // TEST = 10222
                { 10222, new Entry(true, true, true, false,  false, Locale.RelateColor,          true,   true,  true) },
                // TEST = 10223
                { 10223, new Entry(true, true, true, false,  false, Locale.Check,                true,   true,  true) },
                // TEST = 10224
                { 10224, new Entry(true, true, true, false,  false, Locale.Check,                true,   true,  true) },
                // TEST = 10225
                { 10225, new Entry(true, false, true, false,  true, Locale.DensityGraph,   true,   true,  true) },
                // TEST = 10226
                { 10226, new Entry(true, false, true, false,  true, Locale.DensityGraph,   true,   true,  true) },
                // TEST = 10227
                { 10227, new Entry(true, true, true, false,  true, Locale.ColorValue,   true,   true,  true) },
                // TEST = 10228
                { 10228, new Entry(true, true, true, false,  false, Locale.DensityGraph,   true,   true,  true) },
                // TEST = 10229
                { 10229, new Entry(true, true, true, false,  true, Locale.L_C_SetAdmin,   true,   true,  false) },
                // TEST = 10230
                { 10230, new Entry(true, true, true, false,  true, Locale.DocMaster,             true,   true,  true) },
                // TEST = 10231(M1M2 SameAs OriginalDocument)：DocumentName Mode screen accommodation
                { 10231, new Entry(true, true, true, false, false, Locale.F_Test_OriginalDoc,    true,   true,  true) },

                // TEST = 10232
                { 10232, new Entry(true, false,  true, false, false, Locale.Menu_M1M2_Difference, true,   true,  true) },
                // TEST = 10233
                { 10233, new Entry(true, true, true, false,  false, Locale.DocumentName,         true,   true,  true) },
                // TEST = 10234
                { 10234, new Entry(true, true, true, false,  false, Locale.F_Doc_ColorDiff,      true,   true,  true) },
                // TEST = 10235
                { 10235, new Entry(true, true, true, false,  true, Locale.BasicDocumentFormula,  true,   true,  true) },
                // TEST = 10301
                { 10301, new Entry(true, true, true, true,  false, Locale.SpectralCurve,         true,   true,  true) },
                // TEST = 10302
                { 10302, new Entry(true, true, true, false,  true, Locale.ColorValue,            true,   true,  true) },
                // TEST = 10303
                { 10303, new Entry(true, true, true, false,  true, Locale.CIE76,                 true,   true,  true) },
                // TEST = 10304
                { 10304, new Entry(true, true, true, false,  true, Locale.ColorFormula,          true,   true,  true) },
                // TEST = 10305
                { 10305, new Entry(true, true, true, false,  true, Locale.Detail,                true,   true,  true) },
                // TEST = 10306
                { 10306, new Entry(true, true, true, false,  true, Locale.Med_Histogram,         true,   true,  true) },
                // TEST = 10307
                { 10307, new Entry(true,  false,  true, false,  true,  Locale.Chromaticity,          true,   true,  true) },
                // TEST = 10308
                { 10308, new Entry(true,  false,  true, false,  true,  Locale.ChromaticityGraph,     true,   true,  false) },
                // TEST = 10309
                { 10309, new Entry(true, true, true, false,  true, Locale.ColorSimulation,       true,   true,  true) },
                // TEST = 10311
                { 10311, new Entry(true, true, true, false,  true, Locale.Detail,                true,   true,  false) },
                // TEST = 10312
                { 10312, new Entry(true, true, true, false,  true, Locale.DensityReadings_Area,  true,   true,  false) },
                // TEST = 10313
                { 10313, new Entry(true, true, true, false,  true, Locale.RelateColor,           true,   true,  false) },
                // TEST = 10314
                { 10314, new Entry(true,  false,  true, false,  true,  Locale.Chromaticity,          true,   true,  true) },
                // TEST = 10315
                { 10315, new Entry(true,  false,  true, false,  true,  Locale.ChromaticityGraph,     true,   true,  false) },
                // TEST = 10316
                { 10316, new Entry(true,  false,  true, false,  true,  Locale.ChromaticityGraph,     true,   true,  false) },
                // TEST = 10317
                { 10317, new Entry(true, true, true, false,  false, Locale.DocumentName,         true,   true,  true) },
                // TEST = 10319
                { 10319, new Entry(true,  false,  true, false,  true,  Locale.ChromaticityGraph,     true,   true,  true) },
                // TEST = 10321
                { 10321, new Entry(true,  false,  true, false,  false, Locale.ChromaticityGraph,     true,   true,  true) },
                // TEST = 10322
                { 10322, new Entry(true,  false,  true, false,  true,  Locale.ChromaticityGraph,     true,   true,  false) },
                // TEST = 10323
                { 10323, new Entry(true,  false,  true, false,  true,  Locale.ChromaticityGraph,     true,   true,  false) },
                // TEST = 10324
                { 10324, new Entry(true, true, true, false,  false, Locale.Helps,                true,   true,  true) },
                // TEST = 10325
                { 10325, new Entry(true,  false,  true, false,  true,  Locale.ChromaticityGraph,     true,   true,  false) },
                // TEST = 10326
                { 10326, new Entry(true, true, true, false,  false, Locale.ChromaticityGraph,    true,   true,  true) },
                // TEST = 10327
                { 10327, new Entry(true, true, true, false,  false, Locale.Check,                true,   true,  true) },
                // TEST = 10328
                { 10328, new Entry(true, true, true, false,  false, Locale.Check,                true,   true,  true) },
                // TEST = 10329
                { 10329, new Entry(true, true, true, false,  true, Locale.DensityAdjust,             true,   true,  true) },
                // TEST = 10330
                { 10330, new Entry(true, true, true, true,  true,  Locale.RelateColor_Rt_rainbow_ct, true,   true,  true) },
                // TEST = 10331
                { 10331, new Entry(true, true, true, true,  false, Locale.RelateColor,               true,   true,  true) },
                // TEST = 10332
                { 10332, new Entry(true,  false,  true, false,  false, Locale.ColorValueAlarm,      true,   true,  true) },
                // TEST = 10333
                { 10333, new Entry(true, true, true, false,  true, Locale.RelateColor_Rd_rainbow_nx,  true,   true,  true) },
                // TEST = 10334
                { 10334, new Entry(true, true, true, false,  true, Locale.RelateColor_Rd_rainbow_ct,  true,   true,  false) },
                // TEST = 10336
                { 10336, new Entry(true, true, true, false,  false, Locale.BasicDocDisplayAllow,      true,   true,  true) },
                // TEST = 10337
                { 10337, new Entry(true, true, true, false,  false, Locale.Menu_M1M2_Difference,      true,   true,  true) },
                // TEST = 10338
                { 10338, new Entry(true, true, true, false,  true, Locale.RelateColor_Rt_rainbow_ct,  true,   true,  false) },
                // TEST = 10339
                { 10339, new Entry(true, true, true, false,  true, Locale.RelateColor_Rd_rainbow_nx,  true,   true,  true) },
                // TEST = 10340
                { 10340, new Entry(true, true, true, false,  true, Locale.RelateColor_Rd_rainbow_ct,  true,   true,  false) },
                // TEST = 10401
                { 10401, new Entry(true, true, true, false,  true, Locale.ColorValue,            true,   true,  false) },
                // TEST = 10402
                { 10402, new Entry(true, true, true, false,  false, Locale.ColorValue,           true,   true,  true) },
                // TEST = 10409（10409 OhtersDocumentName）
                { 10409, new Entry(true, true, true, false,  false, Locale.F_Doc_Analysis_Name,           true,   true,  true) },
                // TEST = 10403
                { 10403, new Entry(true, true, true, false,  false, Locale.ColorValue,           true,   true,  true) },
                // TEST = 10404
                { 10404, new Entry(true, true, true, false,  false, Locale.ColorValue,           true,   true,  true) },
                // TEST = 10405
                { 10405, new Entry(true, true, true, false,  false, Locale.ColorValue,           true,   true,  true) },
                // TEST = 10410
                { 10410, new Entry(true, true, true, false,  false, Locale.CIE76,                true,   true,  true) },
                // TEST = 10411
                { 10411, new Entry(true, true, true, false,  false, Locale.CIE76,                true,   true,  true) },
                // TEST = 10412
                { 10412, new Entry(true, true, true, true,  true, Locale.Graph_GraphView_Set_Item, true,   true,  true) },
                // TEST = 10413
                { 10413, new Entry(true, true, true, true,  false, Locale.CIE76,  true,   true,  true) },
                // TEST = 10414
                { 10414, new Entry(true, true, true, true,  false, Locale.CIE76,  true,   true,  true) },
                // TEST = 10501
                { 10501, new Entry(true, true, true, false,  true, Locale.ColorFormula,       true,   true,  false) },
                // TEST = 10502
                { 10502, new Entry(true, true, true, false,  true, Locale.ColorFormula,       true,   true,  false) },
                // TEST = 10503
                { 10503, new Entry(true, true, true, false,  true, Locale.ColorFormulaTable,  true,   true,  true) },
                // TEST = 10520
                { 10520, new Entry(true, true, true, false,  true, Locale.Med_ColorSimu,      true,   true,  false) },
                // TEST = 10521
                { 10521, new Entry(true, true, true, false,  true, Locale.Med_ColorSimu,      true,   true,  false) },
                // TEST = 10522
                { 10522, new Entry(true, true, true, false,  true, Locale.Med_ColorSimu,      true,   true,  false) },
                // TEST = 10523
                { 10523, new Entry(true, true, true, false,  true, Locale.Med_ColorSimu,      true,   true,  false) },
                // TEST = 10524
                { 10524, new Entry(true, true, true, false,  true, Locale.Med_ColorSimu,      true,   true,  false) },

                // TEST = 10823
                { 10823, new Entry(true, true, true, false,  true, Locale.Med_ColorSimu,      true,   true,  false) },

                // TEST = 10824(for LCRH), NC is corresponding to Medium screen layout design, it has no LCRH physical bit
                { 10824, new Entry(true, true, true, false,  true, Locale.ColorSimu_LCRH,     true,   true,  true) },

                // TEST = 10820(Medium Screen ColorSimu table), NC is corresponding to Medium screen layout design, it has no Colortable physical bit
                { 10820, new Entry(true, true, true, false,  true, Locale.ColorSimu_ColorTable,       true,   true,  false) },
                // TEST = 10825(Medium Screen ColorSimu Paper), NC is corresponding to Medium screen layout design, it has no ColorPaperSetting physical bit
                { 10825, new Entry(true, true, true, false,  false, Locale.GraphColorSimulPaper_set,   true,   true,  true) },

                // TEST = 10830（[Relate Color] button process of Preview module in Colorimetric Data screen and Colorimetric list screen）
                { 10830, new Entry(true,  false,  true, false,  true,  Locale.RelateColor,           true,   true,  false) },
                // TEST = 10831（[Relate color] Inspection Report
                { 10831, new Entry(true,  false,  true, false,  true,  Locale.WPS_RelateColor,       true,   true,  true) },
                // TEST = 10811
                { 10811, new Entry(true, true, true, false,  true, Locale.ColorList,            true,   true,  false) },
                // TEST = 10821(M1M2 Graph screen's M1GraphOverlay)
                { 10821, new Entry(true, true, true, false,  false, Locale.CrossSection,         true,   true,  true) },
                // TEST = 10822(M1M2 Graph screen's M1GraphOverlayM2)
                { 10822, new Entry(true,  false,  true, false,  false, Locale.CrossSection,     true,   true,  true) },
                // TEST＝10801(Graph screen's spectral curve graph)
                { 10801, new Entry(true, true, true, true,  false, Locale.SpectralCurve,         true,   true,  true) },
                // TEST＝10802(Graph screen's spectral curve graph)
                { 10802, new Entry(true, true, true, true,  false, Locale.SpectralCurve,         true,   true,  true) },

                // TEST = 10826
                { 10826, new Entry(true, true, true, true,  true, Locale.ColorSimu_LCRH,         true,   true,  false) },

                // TEST = 3031 SWOP CMYK
                { 3031, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK",             true,   true,  true) },
                // TEST = 3032 SWOP 2-Solid
                { 3032, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK 2-Solid",     true,   true,  true) },
                // TEST = 3033 SWOP 4-Color
                { 3033, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK 4-Color",     true,   true,  true) },
                // TEST = 3034 Flexo CMYK
                { 3034, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK",             true,   true,  true) },
                // TEST = 3035 Flexo 2-Solid
                { 3035, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK 2-Solid",     true,   true,  true) },
                // TEST = 3036 Flexo 4-Color
                { 3036, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK 4-Color",     true,   true,  true) },
                // TEST = 3037 CMYK no color bar CMYK
                { 3037, new Entry(true, true, true, false,  false,  "Color Chart: No Color Bar CMYK",     true,   true,  true) },
                // TEST = 3038 DigitalCMYK
                { 3038, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK",             true,   true,  true) },
                // TEST = 3039 DigitalCMYK
                { 3039, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK 2-Solid",     true,   true,  true) },
                // TEST = 3040 DigitalCMYK
                { 3040, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK 4-Color",     true,   true,  true) },
                // TEST = 3041 Dig4COtOD
                { 3041, new Entry(true, true, true, false,  false,  "Color Chart: — Dig4 to OD",          true,   true,  true) },
                // TEST = 3042 Dig6COtOD
                { 3042, new Entry(true, true, true, false,  false,  "Color Chart: — Dig6 to OD",          true,   true,  true) },
                // TEST = 3043 Dig8COtOD
                { 3043, new Entry(true, true, true, false,  false,  "Color Chart: — Dig8 to OD",          true,   true,  true) },
                // TEST = 3044 PrintContractorCMYK
                { 3044, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK",             true,   true,  true) },
                // TEST = 3045 ColorByWords CMYK
                { 3045, new Entry(true, true, true, false,  false,  "Color Chart: Tech CMYK",             true,   true,  true) },

                // binding of plugin function permission and software permission
                { 11000, new Entry(true, true, true, true,  true, Locale.ColorSimilarDegree,     true,   true,  false) },
                { 12000, new Entry(true, true, true, true,  true, Locale.DG_BW_Image,            true,   true,  true) },

                { 0, new Entry(true,   true,  true,   true,  false, "Type.None", true,   true,  true) },
            };

            /// <summary>
            /// Thin pass-through to Dictionary.TryGetValue. On a miss it returns false and sets e
            /// to default(Entry), with all flags false. IsFeatureAvailable stops on the false
            /// result instead of reading that default.
            /// </summary>
            public bool TryGetValue(int featureCode, out Entry e) => _entries.TryGetValue(featureCode, out e);

            /// <summary>
            /// Builds a new map on every call, from feature code to a three-entry role row,
            /// covering only the rows whose IsUsePermission is true. Code 101 yields {Locale.Admin:
            /// true, Locale.Manager: true, Locale.Worker: false}. Code 201, whose fifth argument is
            /// false, is absent from the result. The result and its rows are new objects filled
            /// with bool values, so a caller can change them without affecting the table or later
            /// calls.
            /// </summary>
            public Dictionary<int, Dictionary<string, bool>> GetUsePermissionEntry()
            {
                // Outer result, keyed by feature code. It starts empty and would stay empty only
                // if no row in the table were marked for permission use.
                var dic = new Dictionary<int, Dictionary<string, bool>>();
                // Walks the whole table. Dictionary does not guarantee enumeration order, so
                // callers should look results up by key rather than rely on their sequence.
                foreach (var e in _entries)
                {
                    // Unmarked rows are skipped rather than added with false roles. A code missing
                    // from the result therefore either has IsUsePermission false or is not in the
                    // table at all.
                    if (e.Value.IsUsePermission)
                    {
                        // Creates a fresh row for each feature code. Reusing one row object would
                        // make every exported code show the values written last.
                        var row = new Dictionary<string, bool>();
                        // Dictionary.Add throws on a duplicate or null key. Locale.Admin,
                        // Locale.Manager and Locale.Worker must therefore be three distinct,
                        // non-null strings, or the first included feature makes the whole call
                        // throw.
                        row.Add(Locale.Admin, e.Value.Administrator);
                        // Manager column. With the rows as written, this value is true for every
                        // exported feature.
                        row.Add(Locale.Manager, e.Value.Manager);
                        // Worker column, the one role value that varies across exported rows:
                        // false for 101, true for 10000.
                        row.Add(Locale.Worker, e.Value.Worker);
                        // This Add cannot meet a repeated key, because the keys come from
                        // enumerating a Dictionary and are already unique.
                        dic.Add(e.Key, row);
                    }
                }
                // Handed to GetAllFeatureEntry unchanged. Nothing is cached, so each call makes a
                // full pass over the feature table and allocates one dictionary per included row.
                return dic;
            }

            /// <summary>
            /// Maps every feature code to its Name, whether or not the row is marked for permission
            /// use; this includes 0, whose name is "Type.None". The result is a new dictionary on
            /// each call, with the same key set as the feature table.
            /// </summary>
            public Dictionary<int, string> GetFeatureNameDict()
            {
                // Result dictionary; its keys end up mirroring the table's keys exactly.
                var dic = new Dictionary<int, string>();
                // Full pass with no filter, unlike GetUsePermissionEntry.
                foreach (var e in _entries)
                {
                    // Add cannot meet a repeated key, because enumerated keys are unique. A
                    // repeated name, such as Locale.SpectralCurve on both 201 and 202, is a value,
                    // and values may repeat.
                    dic.Add(e.Key, e.Value.Name);
                }
                // Handed as is to the public GetFeatureNameDict wrapper.
                return dic;
            }
        }

        /// <summary>
        /// Holds the color-index table read by IsIndexAvailable; it offers lookup only, with no
        /// export. Positive and negative keys are separate entries, and IsIndexAvailable passes the
        /// index through unchanged, so the sign of the index decides which row is consulted.
        /// </summary>
        internal class ProductStateToColorMap
        {
            /// <summary>
            /// Rows use the same positional layout as the feature table. Many negative keys repeat
            /// the flags of their positive counterpart, such as 360 and -360, but not all. For
            /// example, 2360 is (true, true, true, true) and open to Viewer, while -2360 is (true,
            /// true, true, false) and closed to Viewer. Some negative keys, like -1651, have no
            /// positive partner, and 1001 and -1001 carry different names. An index that is not
            /// listed, such as 365, is unavailable in every edition.
            /// </summary>
            private Dictionary<int, Entry> _entries = new Dictionary<int, Entry>
            {
                { 360, new Entry(true, true, true, true, false, Locale.Color_S_360,  true, true, true) },
                { 370, new Entry(true, true, true, true, false, Locale.Color_S_370,  true, true, true) },
                { 380, new Entry(true, true, true, true, false, Locale.Color_S_381,  true, true, true) },
                { 390, new Entry(true, true, true, true, false, Locale.Color_S_390,  true, true, true) },
                { 400, new Entry(true, true, true, true, false, Locale.Color_S_400,  true, true, true) },
                { 410, new Entry(true, true, true, true, false, Locale.Color_S_410,  true, true, true) },
                { 420, new Entry(true, true, true, true, false, Locale.Color_S_420,  true, true, true) },
                { 430, new Entry(true, true, true, true, false, Locale.Color_S_430,  true, true, true) },
                { 440, new Entry(true, true, true, true, false, Locale.Color_S_440,  true, true, true) },
                { 450, new Entry(true, true, true, true, false, Locale.Color_S_450,  true, true, true) },
                { 460, new Entry(true, true, true, true, false, Locale.Color_S_460,  true, true, true) },
                { 470, new Entry(true, true, true, true, false, Locale.Color_S_470,  true, true, true) },
                { 480, new Entry(true, true, true, true, false, Locale.Color_S_480,  true, true, true) },
                { 490, new Entry(true, true, true, true, false, Locale.Color_S_490,  true, true, true) },
                { 500, new Entry(true, true, true, true, false, Locale.Color_S_500,  true, true, true) },
                { 510, new Entry(true, true, true, true, false, Locale.Color_S_510,  true, true, true) },
                { 520, new Entry(true, true, true, true, false, Locale.Color_S_520,  true, true, true) },
                { 530, new Entry(true, true, true, true, false, Locale.Color_S_530,  true, true, true) },
                { 540, new Entry(true, true, true, true, false, Locale.Color_S_540,  true, true, true) },
                { 550, new Entry(true, true, true, true, false, Locale.Color_S_550,  true, true, true) },
                { 560, new Entry(true, true, true, true, false, Locale.Color_S_560,  true, true, true) },
                { 570, new Entry(true, true, true, true, false, Locale.Color_S_570,  true, true, true) },
                { 580, new Entry(true, true, true, true, false, Locale.Color_S_580,  true, true, true) },
                { 590, new Entry(true, true, true, true, false, Locale.Color_S_590,  true, true, true) },
                { 600, new Entry(true, true, true, true, false, Locale.Color_S_600,  true, true, true) },
                { 610, new Entry(true, true, true, true, false, Locale.Color_S_610,  true, true, true) },
                { 620, new Entry(true, true, true, true, false, Locale.Color_S_620,  true, true, true) },
                { 630, new Entry(true, true, true, true, false, Locale.Color_S_630,  true, true, true) },
                { 640, new Entry(true, true, true, true, false, Locale.Color_S_640,  true, true, true) },
                { 650, new Entry(true, true, true, true, false, Locale.Color_S_650,  true, true, true) },
                { 660, new Entry(true, true, true, true, false, Locale.Color_S_660,  true, true, true) },
                { 670, new Entry(true, true, true, true, false, Locale.Color_S_670,  true, true, true) },
                { 680, new Entry(true, true, true, true, false, Locale.Color_S_680,  true, true, true) },
                { 690, new Entry(true, true, true, true, false, Locale.Color_S_690,  true, true, true) },
                { 700, new Entry(true, true, true, true, false, Locale.Color_S_700,  true, true, true) },
                { 710, new Entry(true, true, true, true, false, Locale.Color_S_710,  true, true, true) },
                { 720, new Entry(true, true, true, true, false, Locale.Color_S_720,  true, true, true) },
                { 730, new Entry(true, true, true, true, false, Locale.Color_S_730,  true, true, true) },
                { 740, new Entry(true, true, true, true, false, Locale.Color_S_740,  true, true, true) },

                { -360, new Entry(true, true, true, true, false, Locale.Color_S_360,  true, true, true) },
                { -370, new Entry(true, true, true, true, false, Locale.Color_S_370,  true, true, true) },
                { -380, new Entry(true, true, true, true, false, Locale.Color_S_381,  true, true, true) },
                { -390, new Entry(true, true, true, true, false, Locale.Color_S_390,  true, true, true) },
                { -400, new Entry(true, true, true, true, false, Locale.Color_S_400,  true, true, true) },
                { -410, new Entry(true, true, true, true, false, Locale.Color_S_410,  true, true, true) },
                { -420, new Entry(true, true, true, true, false, Locale.Color_S_420,  true, true, true) },
                { -430, new Entry(true, true, true, true, false, Locale.Color_S_430,  true, true, true) },
                { -440, new Entry(true, true, true, true, false, Locale.Color_S_440,  true, true, true) },
                { -450, new Entry(true, true, true, true, false, Locale.Color_S_450,  true, true, true) },
                { -460, new Entry(true, true, true, true, false, Locale.Color_S_460,  true, true, true) },
                { -470, new Entry(true, true, true, true, false, Locale.Color_S_470,  true, true, true) },
                { -480, new Entry(true, true, true, true, false, Locale.Color_S_480,  true, true, true) },
                { -490, new Entry(true, true, true, true, false, Locale.Color_S_490,  true, true, true) },
                { -500, new Entry(true, true, true, true, false, Locale.Color_S_500,  true, true, true) },
                { -510, new Entry(true, true, true, true, false, Locale.Color_S_510,  true, true, true) },
                { -520, new Entry(true, true, true, true, false, Locale.Color_S_520,  true, true, true) },
                { -530, new Entry(true, true, true, true, false, Locale.Color_S_530,  true, true, true) },
                { -540, new Entry(true, true, true, true, false, Locale.Color_S_540,  true, true, true) },
                { -550, new Entry(true, true, true, true, false, Locale.Color_S_550,  true, true, true) },
                { -560, new Entry(true, true, true, true, false, Locale.Color_S_560,  true, true, true) },
                { -570, new Entry(true, true, true, true, false, Locale.Color_S_570,  true, true, true) },
                { -580, new Entry(true, true, true, true, false, Locale.Color_S_580,  true, true, true) },
                { -590, new Entry(true, true, true, true, false, Locale.Color_S_590,  true, true, true) },
                { -600, new Entry(true, true, true, true, false, Locale.Color_S_600,  true, true, true) },
                { -610, new Entry(true, true, true, true, false, Locale.Color_S_610,  true, true, true) },
                { -620, new Entry(true, true, true, true, false, Locale.Color_S_620,  true, true, true) },
                { -630, new Entry(true, true, true, true, false, Locale.Color_S_630,  true, true, true) },
                { -640, new Entry(true, true, true, true, false, Locale.Color_S_640,  true, true, true) },
                { -650, new Entry(true, true, true, true, false, Locale.Color_S_650,  true, true, true) },
                { -660, new Entry(true, true, true, true, false, Locale.Color_S_660,  true, true, true) },
                { -670, new Entry(true, true, true, true, false, Locale.Color_S_670,  true, true, true) },
                { -680, new Entry(true, true, true, true, false, Locale.Color_S_680,  true, true, true) },
                { -690, new Entry(true, true, true, true, false, Locale.Color_S_690,  true, true, true) },
                { -700, new Entry(true, true, true, true, false, Locale.Color_S_700,  true, true, true) },
                { -710, new Entry(true, true, true, true, false, Locale.Color_S_710,  true, true, true) },
                { -720, new Entry(true, true, true, true, false, Locale.Color_S_720,  true, true, true) },
                { -730, new Entry(true, true, true, true, false, Locale.Color_S_730,  true, true, true) },
                { -740, new Entry(true, true, true, true, false, Locale.Color_S_740,  true, true, true) },

                { 800, new Entry(true, false, true, false, false, Color.Color_R_750,  true, true, true) },
                { 801, new Entry(true, false, true, false, false, Color.Color_R_760,  true, true, true) },
                { 802, new Entry(true, false, true, false, false, Color.Color_R_770,  true, true, true) },
                { 803, new Entry(true, false, true, false, false, Color.Color_R_780,  true, true, true) },
                { 804, new Entry(true, false, true, false, false, Color.Color_R_790,  true, true, true) },
                { 805, new Entry(true, false, true, false, false, Color.Color_R_800,  true, true, true) },
                { 806, new Entry(true, false, true, false, false, Color.Color_R_810,  true, true, true) },
                { 807, new Entry(true, false, true, false, false, Color.Color_R_820,  true, true, true) },
                { 808, new Entry(true, false, true, false, false, Color.Color_R_830,  true, true, true) },
                { 809, new Entry(true, false, true, false, false, Color.Color_R_840,  true, true, true) },
                { 810, new Entry(true, false, true, false, false, Color.Color_R_850,  true, true, true) },
                { 811, new Entry(true, false, true, false, false, Color.Color_R_860,  true, true, true) },
                { 812, new Entry(true, false, true, false, false, Color.Color_R_870,  true, true, true) },
                { 813, new Entry(true, false, true, false, false, Color.Color_R_880,  true, true, true) },
                { 814, new Entry(true, false, true, false, false, Color.Color_R_890,  true, true, true) },
                { 815, new Entry(true, false, true, false, false, Color.Color_R_900,  true, true, true) },
                { 816, new Entry(true, false, true, false, false, Color.Color_R_910,  true, true, true) },
                { 817, new Entry(true, false, true, false, false, Color.Color_R_920,  true, true, true) },
                { 818, new Entry(true, false, true, false, false, Color.Color_R_930,  true, true, true) },
                { 819, new Entry(true, false, true, false, false, Color.Color_R_940,  true, true, true) },
                { 820, new Entry(true, false, true, false, false, Color.Color_R_950,  true, true, true) },
                { 821, new Entry(true, false, true, false, false, Color.Color_R_960,  true, true, true) },
                { 822, new Entry(true, false, true, false, false, Color.Color_R_970,  true, true, true) },
                { 823, new Entry(true, false, true, false, false, Color.Color_R_980,  true, true, true) },
                { 824, new Entry(true, false, true, false, false, Color.Color_R_990,  true, true, true) },
                { 825, new Entry(true, false, true, false, false, Color.Color_R_1000,  true, true, true) },
                { 826, new Entry(true, false, true, false, false, Color.Color_R_1010,  true, true, true) },
                { 827, new Entry(true, false, true, false, false, Color.Color_R_1020,  true, true, true) },
                { 828, new Entry(true, false, true, false, false, Color.Color_R_1030,  true, true, true) },
                { 829, new Entry(true, false, true, false, false, Color.Color_R_1040,  true, true, true) },
                { 830, new Entry(true, false, true, false, false, Color.Color_R_1050,  true, true, true) },
                { 831, new Entry(true, false, true, false, false, Color.Color_R_1060,  true, true, true) },
                { 832, new Entry(true, false, true, false, false, Color.Color_R_1070,  true, true, true) },
                { 833, new Entry(true, false, true, false, false, Color.Color_R_1080,  true, true, true) },
                { 834, new Entry(true, false, true, false, false, Color.Color_R_1090,  true, true, true) },
                { 835, new Entry(true, false, true, false, false, Color.Color_R_1100,  true, true, true) },
                { 836, new Entry(true, false, true, false, false, Color.Color_R_1110,  true, true, true) },
                { 837, new Entry(true, false, true, false, false, Color.Color_R_1120,  true, true, true) },
                { 838, new Entry(true, false, true, false, false, Color.Color_R_1130,  true, true, true) },

                { -800, new Entry(true, false, true, false, false, Color.Color_R_750,  true, true, true) },
                { -801, new Entry(true, false, true, false, false, Color.Color_R_760,  true, true, true) },
                { -802, new Entry(true, false, true, false, false, Color.Color_R_770,  true, true, true) },
                { -803, new Entry(true, false, true, false, false, Color.Color_R_780,  true, true, true) },
                { -804, new Entry(true, false, true, false, false, Color.Color_R_790,  true, true, true) },
                { -805, new Entry(true, false, true, false, false, Color.Color_R_800,  true, true, true) },
                { -806, new Entry(true, false, true, false, false, Color.Color_R_810,  true, true, true) },
                { -807, new Entry(true, false, true, false, false, Color.Color_R_820,  true, true, true) },
                { -808, new Entry(true, false, true, false, false, Color.Color_R_830,  true, true, true) },
                { -809, new Entry(true, false, true, false, false, Color.Color_R_840,  true, true, true) },
                { -810, new Entry(true, false, true, false, false, Color.Color_R_850,  true, true, true) },
                { -811, new Entry(true, false, true, false, false, Color.Color_R_860,  true, true, true) },
                { -812, new Entry(true, false, true, false, false, Color.Color_R_870,  true, true, true) },
                { -813, new Entry(true, false, true, false, false, Color.Color_R_880,  true, true, true) },
                { -814, new Entry(true, false, true, false, false, Color.Color_R_890,  true, true, true) },
                { -815, new Entry(true, false, true, false, false, Color.Color_R_900,  true, true, true) },
                { -816, new Entry(true, false, true, false, false, Color.Color_R_910,  true, true, true) },
                { -817, new Entry(true, false, true, false, false, Color.Color_R_920,  true, true, true) },
                { -818, new Entry(true, false, true, false, false, Color.Color_R_930,  true, true, true) },
                { -819, new Entry(true, false, true, false, false, Color.Color_R_940,  true, true, true) },
                { -820, new Entry(true, false, true, false, false, Color.Color_R_950,  true, true, true) },
                { -821, new Entry(true, false, true, false, false, Color.Color_R_960,  true, true, true) },
                { -822, new Entry(true, false, true, false, false, Color.Color_R_970,  true, true, true) },
                { -823, new Entry(true, false, true, false, false, Color.Color_R_980,  true, true, true) },
                { -824, new Entry(true, false, true, false, false, Color.Color_R_990,  true, true, true) },
                { -825, new Entry(true, false, true, false, false, Color.Color_R_1000,  true, true, true) },
                { -826, new Entry(true, false, true, false, false, Color.Color_R_1010,  true, true, true) },
                { -827, new Entry(true, false, true, false, false, Color.Color_R_1020,  true, true, true) },
                { -828, new Entry(true, false, true, false, false, Color.Color_R_1030,  true, true, true) },
                { -829, new Entry(true, false, true, false, false, Color.Color_R_1040,  true, true, true) },
                { -830, new Entry(true, false, true, false, false, Color.Color_R_1050,  true, true, true) },
                { -831, new Entry(true, false, true, false, false, Color.Color_R_1060,  true, true, true) },
                { -832, new Entry(true, false, true, false, false, Color.Color_R_1070,  true, true, true) },
                { -833, new Entry(true, false, true, false, false, Color.Color_R_1080,  true, true, true) },
                { -834, new Entry(true, false, true, false, false, Color.Color_R_1090,  true, true, true) },
                { -835, new Entry(true, false, true, false, false, Color.Color_R_1100,  true, true, true) },
                { -836, new Entry(true, false, true, false, false, Color.Color_R_1110,  true, true, true) },
                { -837, new Entry(true, false, true, false, false, Color.Color_R_1120,  true, true, true) },
                { -838, new Entry(true, false, true, false, false, Color.Color_R_1130,  true, true, true) },

                { 900, new Entry(true, false, true, false, false, Color.Color_RI_750,  true, true, true) },
                { 901, new Entry(true, false, true, false, false, Color.Color_RI_760,  true, true, true) },
                { 902, new Entry(true, false, true, false, false, Color.Color_RI_770,  true, true, true) },
                { 903, new Entry(true, false, true, false, false, Color.Color_RI_780,  true, true, true) },
                { 904, new Entry(true, false, true, false, false, Color.Color_RI_790,  true, true, true) },
                { 905, new Entry(true, false, true, false, false, Color.Color_RI_800,  true, true, true) },
                { 906, new Entry(true, false, true, false, false, Color.Color_RI_810,  true, true, true) },
                { 907, new Entry(true, false, true, false, false, Color.Color_RI_820,  true, true, true) },
                { 908, new Entry(true, false, true, false, false, Color.Color_RI_830,  true, true, true) },
                { 909, new Entry(true, false, true, false, false, Color.Color_RI_840,  true, true, true) },
                { 910, new Entry(true, false, true, false, false, Color.Color_RI_850,  true, true, true) },
                { 911, new Entry(true, false, true, false, false, Color.Color_RI_860,  true, true, true) },
                { 912, new Entry(true, false, true, false, false, Color.Color_RI_870,  true, true, true) },
                { 913, new Entry(true, false, true, false, false, Color.Color_RI_880,  true, true, true) },
                { 914, new Entry(true, false, true, false, false, Color.Color_RI_890,  true, true, true) },
                { 915, new Entry(true, false, true, false, false, Color.Color_RI_900,  true, true, true) },
                { 916, new Entry(true, false, true, false, false, Color.Color_RI_910,  true, true, true) },
                { 917, new Entry(true, false, true, false, false, Color.Color_RI_920,  true, true, true) },
                { 918, new Entry(true, false, true, false, false, Color.Color_RI_930,  true, true, true) },
                { 919, new Entry(true, false, true, false, false, Color.Color_RI_940,  true, true, true) },
                { 920, new Entry(true, false, true, false, false, Color.Color_RI_950,  true, true, true) },
                { 921, new Entry(true, false, true, false, false, Color.Color_RI_960,  true, true, true) },
                { 922, new Entry(true, false, true, false, false, Color.Color_RI_970,  true, true, true) },
                { 923, new Entry(true, false, true, false, false, Color.Color_RI_980,  true, true, true) },
                { 924, new Entry(true, false, true, false, false, Color.Color_RI_990,  true, true, true) },
                { 925, new Entry(true, false, true, false, false, Color.Color_RI_1000,  true, true, true) },
                { 926, new Entry(true, false, true, false, false, Color.Color_RI_1010,  true, true, true) },
                { 927, new Entry(true, false, true, false, false, Color.Color_RI_1020,  true, true, true) },
                { 928, new Entry(true, false, true, false, false, Color.Color_RI_1030,  true, true, true) },
                { 929, new Entry(true, false, true, false, false, Color.Color_RI_1040,  true, true, true) },
                { 930, new Entry(true, false, true, false, false, Color.Color_RI_1050,  true, true, true) },
                { 931, new Entry(true, false, true, false, false, Color.Color_RI_1060,  true, true, true) },
                { 932, new Entry(true, false, true, false, false, Color.Color_RI_1070,  true, true, true) },
                { 933, new Entry(true, false, true, false, false, Color.Color_RI_1080,  true, true, true) },
                { 934, new Entry(true, false, true, false, false, Color.Color_RI_1090,  true, true, true) },
                { 935, new Entry(true, false, true, false, false, Color.Color_RI_1100,  true, true, true) },
                { 936, new Entry(true, false, true, false, false, Color.Color_RI_1110,  true, true, true) },
                { 937, new Entry(true, false, true, false, false, Color.Color_RI_1120,  true, true, true) },
                { 938, new Entry(true, false, true, false, false, Color.Color_RI_1130,  true, true, true) },

                { -900, new Entry(true, false, true, false, false, Color.Color_RI_750,  true, true, true) },
                { -901, new Entry(true, false, true, false, false, Color.Color_RI_760,  true, true, true) },
                { -902, new Entry(true, false, true, false, false, Color.Color_RI_770,  true, true, true) },
                { -903, new Entry(true, false, true, false, false, Color.Color_RI_780,  true, true, true) },
                { -904, new Entry(true, false, true, false, false, Color.Color_RI_790,  true, true, true) },
                { -905, new Entry(true, false, true, false, false, Color.Color_RI_800,  true, true, true) },
                { -906, new Entry(true, false, true, false, false, Color.Color_RI_810,  true, true, true) },
                { -907, new Entry(true, false, true, false, false, Color.Color_RI_820,  true, true, true) },
                { -908, new Entry(true, false, true, false, false, Color.Color_RI_830,  true, true, true) },
                { -909, new Entry(true, false, true, false, false, Color.Color_RI_840,  true, true, true) },
                { -910, new Entry(true, false, true, false, false, Color.Color_RI_850,  true, true, true) },
                { -911, new Entry(true, false, true, false, false, Color.Color_RI_860,  true, true, true) },
                { -912, new Entry(true, false, true, false, false, Color.Color_RI_870,  true, true, true) },
                { -913, new Entry(true, false, true, false, false, Color.Color_RI_880,  true, true, true) },
                { -914, new Entry(true, false, true, false, false, Color.Color_RI_890,  true, true, true) },
                { -915, new Entry(true, false, true, false, false, Color.Color_RI_900,  true, true, true) },
                { -916, new Entry(true, false, true, false, false, Color.Color_RI_910,  true, true, true) },
                { -917, new Entry(true, false, true, false, false, Color.Color_RI_920,  true, true, true) },
                { -918, new Entry(true, false, true, false, false, Color.Color_RI_930,  true, true, true) },
                { -919, new Entry(true, false, true, false, false, Color.Color_RI_940,  true, true, true) },
                { -920, new Entry(true, false, true, false, false, Color.Color_RI_950,  true, true, true) },
                { -921, new Entry(true, false, true, false, false, Color.Color_RI_960,  true, true, true) },
                { -922, new Entry(true, false, true, false, false, Color.Color_RI_970,  true, true, true) },
                { -923, new Entry(true, false, true, false, false, Color.Color_RI_980,  true, true, true) },
                { -924, new Entry(true, false, true, false, false, Color.Color_RI_990,  true, true, true) },
                { -925, new Entry(true, false, true, false, false, Color.Color_RI_1000,  true, true, true) },
                { -926, new Entry(true, false, true, false, false, Color.Color_RI_1010,  true, true, true) },
                { -927, new Entry(true, false, true, false, false, Color.Color_RI_1020,  true, true, true) },
                { -928, new Entry(true, false, true, false, false, Color.Color_RI_1030,  true, true, true) },
                { -929, new Entry(true, false, true, false, false, Color.Color_RI_1040,  true, true, true) },
                { -930, new Entry(true, false, true, false, false, Color.Color_RI_1050,  true, true, true) },
                { -931, new Entry(true, false, true, false, false, Color.Color_RI_1060,  true, true, true) },
                { -932, new Entry(true, false, true, false, false, Color.Color_RI_1070,  true, true, true) },
                { -933, new Entry(true, false, true, false, false, Color.Color_RI_1080,  true, true, true) },
                { -934, new Entry(true, false, true, false, false, Color.Color_RI_1090,  true, true, true) },
                { -935, new Entry(true, false, true, false, false, Color.Color_RI_1100,  true, true, true) },
                { -936, new Entry(true, false, true, false, false, Color.Color_RI_1110,  true, true, true) },
                { -937, new Entry(true, false, true, false, false, Color.Color_RI_1120,  true, true, true) },
                { -938, new Entry(true, false, true, false, false, Color.Color_RI_1130,  true, true, true) },

                // L*a*b*
                { 1001, new Entry(true, false, true, false, false, Color.Color_L_Star,  true, true, true) },
                { 1002, new Entry(true, false, true, false, false, Color.Color_a_Star,  true, true, true) },
                { 1003, new Entry(true, false, true, false, false, Color.Color_b_Star,  true, true, true) },

                // XYZ
                { 1101, new Entry(true, true, true, true, false, Color.Color_X,  true, true, true) },
                { 1102, new Entry(true, true, true, true, false, Color.Color_Y,  true, true, true) },
                { 1103, new Entry(true, true, true, true, false, Color.Color_Z,  true, true, true) },

                // L*c*h
                { 1202, new Entry(true, true, true, true, false, Color.Color_c_Star,  true, true, true) },
                { 1203, new Entry(true, true, true, true, false, Color.Color_h_Star,  true, true, true) },

                // L*uv
                { 1121, new Entry(true, true, true, true, false, Color.Color_u_Star,  true, true, true) },
                { 1122, new Entry(true, true, true, true, false, Color.Color_v_Star,  true, true, true) },
                { 1123, new Entry(true, true, true, true, false, Color.Color_L_Star,  true, true, true) },

                // LCuv
                { 1222, new Entry(true, true, true, true, false, Color.Color_C_Star,  true, true, true) },
                { 1223, new Entry(true, true, true, true, false, Color.Color_u_Star,  true, true, true) },
                { 1241, new Entry(true, true, true, true, false, Color.Color_L_Star,  true, true, true) },

                // u'v'L
                { 1142, new Entry(true, true, true, true, false, Color.Color_u_Dash,  true, true, true) },
                { 1143, new Entry(true, true, true, true, false, Color.Color_v_Dash,  true, true, true) },

                // u'v'C
                { 1242, new Entry(true, true, true, true, false, Color.Color_u_Dash,  true, true, true) },
                { 1243, new Entry(true, true, true, true, false, Color.Color_v_Dash,  true, true, true) },

                // x y
                { 1302, new Entry(true, false, true, false, false, Color.Color_X_Coordinate,  true, true, true) },
                { 1303, new Entry(true, false, true, false, false, Color.Color_Y_Coordinate,  true, true, true) },

                // Lord L C h
                { 1402, new Entry(true, false, true, false, false, Color.Color_LL,  true, true, true) },
                { 1403, new Entry(true, false, true, false, false, Color.Color_LC,  true, true, true) },

                // Lord L a b
                { 1502, new Entry(true, false, true, false, false, Color.Color_LL,  true, true, true) },
                { 1503, new Entry(true, false, true, false, false, Color.Color_Lab,  true, true, true) },

                // L*u*v*
                { 1601, new Entry(true, true, true, true, false, Color.Color_L_Star,  true, true, true) },
                { 1602, new Entry(true, true, true, true, false, Color.Color_u_Star,  true, true, true) },
                { 1603, new Entry(true, true, true, true, false, Color.Color_v_Star,  true, true, true) },

                // C*1uv L*uv
                { 2140, new Entry(true, false, true, false, false, Color.Color_LC1uv,  true, true, true) },
                { -2140, new Entry(true, false, true, false, false, Color.Color_LC1uv,  true, true, true) },

                // d, Z Easy-Matchi
                { -1651, new Entry(true, true, true, true, false, Color.Dz,  true, true, true) },
                { -1652, new Entry(true, true, true, true, false, Color.Dz_OpDText,  true, true, true) },
                { -1653, new Entry(true, true, true, true, false, Color.Dz_CopyVolume,  true, true, true) },

                // d, Z Chart
                { -1661, new Entry(true, true, true, true, false, Color.Dz,  true, true, true) },
                { -1662, new Entry(true, true, true, true, false, Color.Dz_OpDText,  true, true, true) },


                // C*ab h*ab
                { -1001, new Entry(true, false, true, false, false, Color.Color_Cab,  true, true, true) },
                { -1002, new Entry(true, false, true, false, false, Color.Color_hab,  true, true, true) },
                { -1003, new Entry(true, false, true, false, false, Color.Color_Lab,  true, true, true) },

                // C*uv h*uv
                { -1101, new Entry(true, true, true, true, false, Color.Color_Cuv,  true, true, true) },
                { -1102, new Entry(true, true, true, true, false, Color.Color_huv,  true, true, true) },
                { -1103, new Entry(true, true, true, true, false, Color.Color_Luv,  true, true, true) },

                // C*ab h*ab
                { -1202, new Entry(true, true, true, true, false, Color.Color_Cab,  true, true, true) },
                { -1203, new Entry(true, true, true, true, false, Color.Color_hab,  true, true, true) },

                // ΔE, Z Easy-Matchi
                { -1601, new Entry(true, true, true, true, false, Color.Color_Dab,  true, true, true) },
                { -1602, new Entry(true, true, true, true, false, Color.Color_ColorDifference,  true, true, true) },
                { -1603, new Entry(true, true, true, true, false, Color.Color_DEab_CopyVolume,  true, true, true) },

                // L*C*ab
                { -1221, new Entry(true, true, true, true, false, Color.Color_LCab,  true, true, true) },

                // L*C*uv
                { -1122, new Entry(true, true, true, true, false, Color.Color_Cuv,   true, true, true) },
                { -1123, new Entry(true, true, true, true, false, Color.Color_Luv,  true, true, true) },
                { -1222, new Entry(true, true, true, true, false, Color.Color_Cuv,   true, true, true) },
                { -1223, new Entry(true, true, true, true, false, Color.Color_Luv,  true, true, true) },

                // L*C*uv
                { -1241, new Entry(true, true, true, true, false, Color.Color_LCuv,  true, true, true) },

                // L*C*ab
                { -1142, new Entry(true, true, true, true, false, Color.Color_Cab,   true, true, true) },
                { -1143, new Entry(true, true, true, true, false, Color.Color_Lab,  true, true, true) },
                { -1242, new Entry(true, true, true, true, false, Color.Color_Cab,   true, true, true) },
                { -1243, new Entry(true, true, true, true, false, Color.Color_Lab,  true, true, true) },

                // x y
                { -1302, new Entry(true, false, true, false, false, Color.Color_X_Coordinate,  true, true, true) },
                { -1303, new Entry(true, false, true, false, false, Color.Color_Y_Coordinate,  true, true, true) },

                // Lord C L h
                { -1402, new Entry(true, false, true, false, false, Color.Color_Cuu,  true, true, true) },
                { -1403, new Entry(true, false, true, false, false, Color.Color_LL,  true, true, true) },

                // Lord a b L
                { -1502, new Entry(true, false, true, false, false, Color.Color_auu,  true, true, true) },
                { -1503, new Entry(true, false, true, false, false, Color.Color_buu,  true, true, true) },

                // d, Z Difference
                { -6000, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },
                { -6001, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },

                // d, Z Lord C L h
                { -6151, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },
                { -6152, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },
                { -6153, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },

                // d, Z Lord a b C
                { -6002, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },

                // d, Z Lord a b L
                { -6201, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },
                { -6202, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },
                { -6203, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },

                // d, Z Comparison Verification Color Measurement
                { -6430, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },
                { -6431, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },
                { -6432, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },
                { -6433, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },

                // d, Z Lord L C h
                { -6003, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },

                // d, Z Lord L C ab
                { -6251, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },
                { -6252, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },
                { -6253, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },

                // d, Z Lord a b C
                { -6004, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },

                // d, Z L C ab
                { -6005, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },
                { -6009, new Entry(true, true, true, true, false, Color.Color_dd,  true, true, true) },

                // d, Z Lord L C uv
                { -6006, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },
                { -6101, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },
                { -6102, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },
                { -6103, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },

                // d, Z Lord a b C uv
                { -6007, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },

                // d, Z Lord a b C ab
                { -6008, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },

                // d, Z C *ab C *uv h *ab
                { -6301, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },

                // d, Z C *ab C *uv h*uv
                { -6302, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },
                { -6311, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },

                // d, Z C *ab C *uv L*ab
                { -6314, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },

                // d, Z C *ab C *uv L*uv
                { -6313, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },
                { -6316, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },

                // d, Z Lord C *ab h *ab L
                { -6312, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },
                { -6315, new Entry(true, false, true, false, false, Color.Color_dd,  true, true, true) },

                // 1976F1c
                { 1701, new Entry(true, true, true, true, false, Color.Color_1976F1c,  true, true, true) },
                { 1702, new Entry(true, true, true, true, false, Color.Color_1976L1,  true, true, true) },
                { 1703, new Entry(true, true, true, true, false, Color.Color_1976F2,  true, true, true) },

                // 1984Filter
                { 1801, new Entry(true, true, true, true, false, Color.Color_1984F1,  true, true, true) },
                { 1802, new Entry(true, true, true, true, false, Color.Color_1984L,  true, true, true) },
                { 1803, new Entry(true, true, true, true, false, Color.Color_1984F2,  true, true, true) },

                // Printing Contractor
                { 2201, new Entry(true, false, true, false, false, Color.Color_ActualMeasurement,  true, true, true) },
                { 2202, new Entry(true, false, true, false, false, Color.Color_ProofSheet,  true, true, true) },
                { 2203, new Entry(true, false, true, false, false, Color.Color_SpotColor,  true, true, true) },
                { 2204, new Entry(true, false, true, false, false, Color.Color_PlanA,  true, true, true) },
                { 2205, new Entry(true, false, true, false, false, Color.Color_PlanB,  true, true, true) },
                { 2206, new Entry(true, false, true, false, false, Color.Color_MachineAdj,  true, true, true) },
                { 2207, new Entry(true, false, true, false, false, Color.Color_ImageProcessingInstr,  true, true, true) },
                { 2208, new Entry(true, false, true, false, false, Color.Color_ProofToProof,  true, true, true) },
                { 2209, new Entry(true, false, true, false, false, Color.Color_ProofToProduction,  true, true, true) },
                { 2210, new Entry(true, false, true, false, false, Color.Color_LineInspection,  true, true, true) },

                // Paper
                { 2601, new Entry(true, false, true, false, false, Color.Color_PlainPaper,  true, true, true) },
                { 2607, new Entry(true, false, true, false, false, Color.Color_PlainPaper_Thick,  true, true, true) },
                { 2608, new Entry(true, false, true, false, false, Color.Color_PlainPaper_Thin,  true, true, true) },
                { 2609, new Entry(true, false, true, false, false, Color.Color_PlainPaper_Back,  true, true, true) },
                { 2610, new Entry(true, false, true, false, false, Color.Color_PlainPaper_Custom,  true, true, true) },

                // Printing Method
                { 2301, new Entry(true, false, true, false, false, Color.Color_Offset,     true, true, true) },
                { 2302, new Entry(true, false, true, false, false, Color.Color_Gravure,    true, true, true) },
                { 2303, new Entry(true, false, true, false, false, Color.Color_Flexo,      true, true, true) },
                { 2304, new Entry(true, false, true, false, false, Color.Color_Screen,     true, true, true) },
                { 2305, new Entry(true, false, true, false, false, Color.Color_Others,     true, true, true) },
                { 2306, new Entry(true, false, true, false, false, Color.Color_DigitalP,   true, true, true) },

                // Similar Actual Items
                { 2400, new Entry(true, false, true, false, false, Color.Color_Item,       true, true, true) },

                // Engineer
                { 2801, new Entry(true, false, true, false, false, Color.Color_Production, true, true, true) },
                { 2802, new Entry(true, false, true, false, false, Color.Color_Proof,      true, true, true) },

                // Material Designation
                { 2901, new Entry(true, true, true, true, false, Color.Color_PrintedMatter,    true, true, true) },
                { 2902, new Entry(true, true, true, true, false, Color.Color_BlankPaperMedia,  true, true, true) },
                { 2911, new Entry(true, false, true, false, false, Color.Color_AntiCounterfeit,  true, true, true) },
                { 2912, new Entry(true, false, true, false, false, Color.Color_CustomContent,    true, true, true) },

                // Reference Material
                { 3031, new Entry(true, false, true, false, false,  "Color Chart: Tech CMYK",             true, true, true) },
                { 3032, new Entry(true, false, true, false, false,  "Color Chart: Tech CMYK 2-Solid",     true, true, true) },
                { 3033, new Entry(true, false, true, false, false,  "Color Chart: Tech CMYK 4-Color",     true, true, true) },

                // Color Name,Difference Name
                { 3041, new Entry(true, false, true, false, false,  Color.Color_aRed,      true, true, true) },
                { 3042, new Entry(true, false, true, false, false,  Color.Color_RedKht,    true, true, true) },
                { 3043, new Entry(true, false, true, false, false,  Color.Color_OptDRed,   true, true, true) },
                { 3001, new Entry(true, false, true, false, false,  Color.Color_aGreen,    true, true, true) },
                { 3002, new Entry(true, false, true, false, false,  Color.Color_GreenKht,  true, true, true) },
                { 3003, new Entry(true, false, true, false, false,  Color.Color_OptDGreen, true, true, true) },
                { 3011, new Entry(true, false, true, false, false,  Color.Color_aBlue,     true, true, true) },
                { 3012, new Entry(true, false, true, false, false,  Color.Color_BlueKht,   true, true, true) },
                { 3013, new Entry(true, false, true, false, false,  Color.Color_OptDBlue,  true, true, true) },
                { 3021, new Entry(true, false, true, false, false,  Color.Color_aBlack,    true, true, true) },
                { 3022, new Entry(true, false, true, false, false,  Color.Color_BlackKht,  true, true, true) },
                { 3023, new Entry(true, false, true, false, false,  Color.Color_OptDBlack, true, true, true) },

                { 2701, new Entry(true, false, true, false, false, Color.Color_Dd_ModelName,   true, true, true) },

                // DRGB K444 L1, L2
                { 2030, new Entry(true, true, true, true, false, Color.Color_DRGB_L1,     true, true, true) },
                { 2031, new Entry(true, true, true, true, false, Color.Color_DRGB_L2,     true, true, true) },
                { 2032, new Entry(true, true, true, true, false, Color.Color_K444_L1,     true, true, true) },
                { 2033, new Entry(true, true, true, true, false, Color.Color_K444_L2,     true, true, true) },
                { 2034, new Entry(true, true, true, true, false, Color.Color_VividCMYK_L1,true, true, true) },
                { 2035, new Entry(true, true, true, true, false, Color.Color_VividCMYK_L2,true, true, true) },
                { 2036, new Entry(true, true, true, true, false, Color.Color_PrussCMYK_L2,true, true, true) },
                { 2037, new Entry(true, true, true, true, false, Color.Color_RGB_L1,      true, true, true) },
                { 2038, new Entry(true, true, true, true, false, Color.Color_Natural_L1, true, true, true) },
                { 2039, new Entry(true, true, true, true, false, Color.Color_Natural_L2, true, true, true) },

                { 2360, new Entry(true, true, true, true, false, Color.Color_Editable, true, true, true) },

                { -2201, new Entry(true, false, true, false, false, Color.Color_ActualMeasurement,  true, true, true) },
                { -2202, new Entry(true, false, true, false, false, Color.Color_ProofSheet,         true, true, true) },
                { -2203, new Entry(true, false, true, false, false, Color.Color_SpotColor,         true, true, true) },
                { -2204, new Entry(true, false, true, false, false, Color.Color_PlanA,              true, true, true) },
                { -2205, new Entry(true, false, true, false, false, Color.Color_PlanB,              true, true, true) },
                { -2206, new Entry(true, false, true, false, false, Color.Color_MachineAdj,         true, true, true) },
                { -2207, new Entry(true, false, true, false, false, Color.Color_ImageProcessingInstr, true, true, true) },
                { -2208, new Entry(true, false, true, false, false, Color.Color_ProofToProof,     true, true, true) },
                { -2209, new Entry(true, false, true, false, false, Color.Color_ProofToProduction, true, true, true) },
                { -2210, new Entry(true, false, true, false, false, Color.Color_LineInspection,     true, true, true) },

                { -2601, new Entry(true, false, true, false, false, Color.Color_PlainPaper,         true, true, true) },
                { -2607, new Entry(true, false, true, false, false, Color.Color_PlainPaper_Thick,   true, true, true) },
                { -2608, new Entry(true, false, true, false, false, Color.Color_PlainPaper_Thin,    true, true, true) },
                { -2609, new Entry(true, false, true, false, false, Color.Color_PlainPaper_Back,    true, true, true) },
                { -2610, new Entry(true, false, true, false, false, Color.Color_PlainPaper_Custom,  true, true, true) },

                { -2301, new Entry(true, false, true, false, false, Color.Color_Offset,     true, true, true) },
                { -2302, new Entry(true, false, true, false, false, Color.Color_Gravure,    true, true, true) },
                { -2303, new Entry(true, false, true, false, false, Color.Color_Flexo,      true, true, true) },
                { -2304, new Entry(true, false, true, false, false, Color.Color_Screen,     true, true, true) },
                { -2305, new Entry(true, false, true, false, false, Color.Color_Others,     true, true, true) },
                { -2306, new Entry(true, false, true, false, false, Color.Color_DigitalP,   true, true, true) },

                { -2400, new Entry(true, false, true, false, false, Color.Color_Item,       true, true, true) },

                { -2801, new Entry(true, false, true, false, false, Color.Color_Production, true, true, true) },
                { -2802, new Entry(true, false, true, false, false, Color.Color_Proof,      true, true, true) },

                { -3031, new Entry(true, false, true, false, false,  "Color Chart: Tech CMYK",             true, true, true) },
                { -3032, new Entry(true, false, true, false, false,  "Color Chart: Tech CMYK 2-Solid",     true, true, true) },
                { -3033, new Entry(true, false, true, false, false,  "Color Chart: Tech CMYK 4-Color",     true, true, true) },

                { -3041, new Entry(true, false, true, false, false,  Color.Color_aRed,      true, true, true) },
                { -3042, new Entry(true, false, true, false, false,  Color.Color_RedKht,    true, true, true) },
                { -3043, new Entry(true, false, true, false, false,  Color.Color_OptDRed,   true, true, true) },
                { -3001, new Entry(true, false, true, false, false,  Color.Color_aGreen,    true, true, true) },
                { -3002, new Entry(true, false, true, false, false,  Color.Color_GreenKht,  true, true, true) },
                { -3003, new Entry(true, false, true, false, false,  Color.Color_OptDGreen, true, true, true) },
                { -3011, new Entry(true, false, true, false, false,  Color.Color_aBlue,     true, true, true) },
                { -3012, new Entry(true, false, true, false, false,  Color.Color_BlueKht,   true, true, true) },
                { -3013, new Entry(true, false, true, false, false,  Color.Color_OptDBlue,  true, true, true) },
                { -3021, new Entry(true, false, true, false, false,  Color.Color_aBlack,    true, true, true) },
                { -3022, new Entry(true, false, true, false, false,  Color.Color_BlackKht,  true, true, true) },
                { -3023, new Entry(true, false, true, false, false,  Color.Color_OptDBlack, true, true, true) },

                { -2701, new Entry(true, false, true, false, false, Color.Color_Dd_ModelName,   true, true, true) },

                // Digital: Generated BMP application finished->Added the M II supported portion
                { -4231, new Entry(true, false, true, false, false, Color.Color_sRGB0_L1,    true, true, true) },
                { -4232, new Entry(true, false, true, false, false, Color.Color_sRGB0_L2,    true, true, true) },
                { -4235, new Entry(true, false, true, false, false, Color.Color_Rec709_L1,   true, true, true) },
                { -4236, new Entry(true, false, true, false, false, Color.Color_Rec709_L2,   true, true, true) },
                { -4241, new Entry(true, false, true, false, false, Color.Color_AdobeRGB_L1, true, true, true) },
                { -4242, new Entry(true, false, true, false, false, Color.Color_AdobeRGB_L2, true, true, true) },
                { -4245, new Entry(true, false, true, false, false, Color.Color_P3_L1,       true, true, true) },
                { -4246, new Entry(true, false, true, false, false, Color.Color_P3_L2,       true, true, true) },
                { -4101, new Entry(true, false, true, false, false, Color.Color_Fogra39_L1,  true, true, true) },
                { -4102, new Entry(true, false, true, false, false, Color.Color_Fogra39_L2,  true, true, true) },
                { -4103, new Entry(true, false, true, false, false, Color.Color_Japan2_L1,   true, true, true) },
                { -4104, new Entry(true, false, true, false, false, Color.Color_Japan2_L2,   true, true, true) },
                { -4000, new Entry(true, false, true, false, false, Color.Color_US_L1,       true, true, true) },
                { -4105, new Entry(true, false, true, false, false, Color.Color_US_L2,       true, true, true) },
                { -4110, new Entry(true, false, true, false, false, Color.Color_EU_L1,       true, true, true) },
                { -4106, new Entry(true, false, true, false, false, Color.Color_EU_L2,       true, true, true) },
                { -4111, new Entry(true, false, true, false, false, Color.Color_EU05_L1,     true, true, true) },
                { -4107, new Entry(true, false, true, false, false, Color.Color_EU05_L2,     true, true, true) },
                { -4112, new Entry(true, false, true, false, false, Color.Color_EU08_L1,     true, true, true) },
                { -4108, new Entry(true, false, true, false, false, Color.Color_EU08_L2,     true, true, true) },
                { -4113, new Entry(true, false, true, false, false, Color.Color_EU075_L1,    true, true, true) },
                { -4109, new Entry(true, false, true, false, false, Color.Color_EU075_L2,    true, true, true) },
                { -4114, new Entry(true, false, true, false, false, Color.Color_EU12_L1,     true, true, true) },
                { -4115, new Entry(true, false, true, false, false, Color.Color_EU12_L2,     true, true, true) },
                { -4251, new Entry(true, false, true, false, false, Color.Color_EU_G0_L1,    true, true, true) },
                { -4253, new Entry(true, false, true, false, false, Color.Color_EU_G05_L1,   true, true, true) },
                { -4252, new Entry(true, false, true, false, false, Color.Color_EU_G0_L2,    true, true, true) },
                { -4254, new Entry(true, false, true, false, false, Color.Color_EU_G05_L2,   true, true, true) },
                { -4261, new Entry(true, false, true, false, false, Color.Color_USGC_G0_L1,  true, true, true) },
                { -4263, new Entry(true, false, true, false, false, Color.Color_USGC_G14_L1, true, true, true) },
                { -4262, new Entry(true, false, true, false, false, Color.Color_USGC_G0_L2,  true, true, true) },
                { -4264, new Entry(true, false, true, false, false, Color.Color_USGC_G14_L2, true, true, true) },
                { -2360, new Entry(true, true, true, false, false, Color.Color_Editable, true, true, true) },

                // Xlimit setting
                { -2901, new Entry(true, true, true, true, false, Color.Color_PrintedMatter, true, true, true) },
                { -2902, new Entry(true, true, true, true, false, Color.Color_BlankPaperMedia, true, true, true) },
                { -2911, new Entry(true, false, true, false, false, Color.Color_AntiCounterfeit, true, true, true) },
                { -2912, new Entry(true, false, true, false, false, Color.Color_CustomContent, true, true, true) },

                // Graph screen color simulation
                { 2100, new Entry(true, true, true, true, false, Locale.Med_ColorSimu, true,   true,  true) },

                // Digital: Generated BMP application finished->Added the M II supported portion
                { -4121, new Entry(true, false, true, false, false, Color.Color_Fogra39_G0_L1, true, true, true) },
                { -4122, new Entry(true, false, true, false, false, Color.Color_Fogra39_G0_L2, true, true, true) },
                { -4123, new Entry(true, false, true, false, false, Color.Color_Japan2_G0_L1, true, true, true) },
                { -4124, new Entry(true, false, true, false, false, Color.Color_Japan2_G0_L2, true, true, true) },
                { -4221, new Entry(true, false, true, false, false, Color.Color_US_G0_L1, true, true, true) },
                { -4222, new Entry(true, false, true, false, false, Color.Color_US_G0_L2, true, true, true) },
                { -4223, new Entry(true, false, true, false, false, Color.Color_US_RichB_L1, true, true, true) },
                { -4224, new Entry(true, false, true, false, false, Color.Color_US_RichB_L2, true, true, true) },
                { -2130, new Entry(true, false, true, false, false, Color.Color_CCD, true, true, true) },
                { 2120, new Entry(true, false, true, false, false, Color.Color_XlimitCCD, true, true, true) },
                { -2120, new Entry(true, false, true, false, false, Color.Color_ExpandCCDM0M1, true, true, true) },
                // Library Browser
                { 9500, new Entry(true, true, true, true, false, Locale.Library_Browser, true, true, true) },
                // Starndard Library Browser
                { 9501, new Entry(true, true, true, true, false, Locale.Library_Browser_Standard, true, true, true) },
                // Interactive Library Browser
                { 9502, new Entry(true, true, true, true, false, Locale.Library_Browser_Interactive, true, true, true) },
                // Color Chart
                { 2110, new Entry(true, true, true, true, false, Locale.Color_Chart, true, true, true) },
                // Library Standatd Browser Add Item Button Calling
                { 9503, new Entry(true, true, true, true, false, Locale.Library_Browser_Standard, true, true, true) },
                // Library Browser Conditional Branching by Program Type
                { 9002, new Entry(true, true, true, true, false, Locale.Library_Browser, true, true, true) },
                // Library Browser Conditional Branching by Program Type
                { 9001, new Entry(true, true, true, true, false, Locale.Library_Browser, true, true, true) },
                // Library Browser Conditional Branching by Program Type
                { 9000, new Entry(true, true, true, true, false, Locale.Library_Browser_Standard, true, true, true) },
                // DeviceModel
                { 9010, new Entry(true, true, true, true, false, Locale.Device_Model_Col_Header, true, true, true) },
                // Edit Device Model
                { 9015, new Entry(true, true, true, true, false, Locale.Edit_Device_Model_Library_Browser, true, true, true) },
                // Delete Device Model
                { 9056, new Entry(true, true, true, true, false, Locale.Device_Delete_Model, true, true, true) },
                // Library: Test Doc
                { 9012, new Entry(true, true, true, true, false, Locale.Library_Test_Doc_Edit, true, true, true) },
                // Library: Reference Doc
                { 9013, new Entry(true, true, true, true, false, Locale.Library_Ref_Doc_Edit, true, true, true) },
                // Library: FG Doc
                { 9027, new Entry(true, true, true, true, false, Locale.Library_FG_Doc_Edit, true, true, true) },
                // Library: Material
                { 9048, new Entry(true, true, true, true, false, Locale.Library_Colorant_Edit, true, true, true) },
                // Library: Instrument
                { 9017, new Entry(true, true, true, true, false, Locale.Library_Instrument_Edit, true, true, true) },
                // Library: Machine
                { 9018, new Entry(true, true, true, true, false, Locale.Library_Machine_Edit, true, true, true) },
                // Library: Machine Doc
                { 9016, new Entry(true, true, true, true, false, Locale.Library_Machine_Doc_Edit, true, true, true) },
                // Library: SubstrateDoc
                { 9041, new Entry(true, true, true, true, false, Locale.Library_Substrate_Edit, true, true, true) },
                // Library: PrintingMethod
                { 9022, new Entry(true, true, true, true, false, Locale.Library_PrintType_Edit, true, true, true) },
                // Library: LightSource
                { 9023, new Entry(true, true, true, true, false, Locale.Library_LightSource_Edit, true, true, true) },
                // Library: GraphWindow
                { 9042, new Entry(true, true, true, true, false, Locale.Library_Window_Scene_Edit, true, true, true) },
                // Library: ColorChart
                { 9032, new Entry(true, true, true, true, false, Locale.Library_Color_Table_Edit, true, true, true) },
                // Library: ColorSpace
                { 9043, new Entry(true, true, true, true, false, Locale.Library_Type_Edit, true, true, true) },
                // Library: WorkingTest
                { 9034, new Entry(true, true, true, true, false, Locale.Library_Work_Test_Edit, true, true, true) },
                // Library: CameraModel
                { 9035, new Entry(true, true, true, true, false, Locale.Library_Camera_Model_Edit, true, true, true) },
                // Library: Dye
                { 9036, new Entry(true, true, true, true, false, Locale.Library_Coloring_Edit, true, true, true) },
                // Library: ColorFrmula
                { 9037, new Entry(true, true, true, true, false, Locale.Library_Color_Recipe_Edit, true, true, true) },
                // ExcludedFromLib
                { 9504, new Entry(true, true, true, true, false, Locale.Library_Save_Exclude_RefDoc, true, true, true) },
                // Library: Ref Doc
                { 9014, new Entry(true, true, true, true, false, Locale.Library_Ref_Doc_Edit, true, true, true) },
                // 2-Lib Standard
                { 9505, new Entry(true, true, true, true, false, Locale.Library_List_NormalBMP, true, true, true) },
                // 2-Lib Reference
                { 9506, new Entry(true, false, true, false, false, Locale.Library_List_ReferenceBMP, true, true, true) },
                // 2-Lib Reference Measurement Target
                { 9508, new Entry(true, false, true, false, false, Locale.Library_List_Reference_BMP_Measurement_Target, true, true, true) },
                // 2-Lib Standard Metomerism Target
                { 9003, new Entry(true, false, true, false, false, Locale.Library_List_NormalBMP_Metameris_Target, true, true, true) },
                // Add: 2-LibBrowser Standard ItemEditButton
                { 9507, new Entry(true, true, true, true, false, Locale.Library_List_NormalBMP, true, true, true) },
                // Add: Delete 2-LibBrowser Reference BMP
                { 9045, new Entry(true, true, true, true, false, Locale.Library_BrwsDel_Reference, true, true, true) },
                { 9044, new Entry(true, true, true, true, false, Locale.Library_BrwsDel_Standard, true, true, true) },
                // Delete 3/4-LibBrowser
                { 9047, new Entry(true, true, true, true, false, Locale.Library_StandardLib_ColorValue, true, true, true) },
                { 9046, new Entry(true, true, true, true, false, Locale.Library_ReferenceLib_ColorValue, true, true, true) },
                { 9054, new Entry(true, true, true, true, false, Locale.Library_StandardLib_KeyColorManagement, true, true, true) },
                { 9058, new Entry(true, true, true, true, false, Locale.Library_ReferenceLib_KeyColorManagement, true, true, true) },
                // Edity 4-LibBrowser Buttons
                { 9510, new Entry(true, false, true, false, false, Locale.Library_List_ReferenceBMP, true, true, true) },
                { 9509, new Entry(true, false, true, false, false, Locale.Library_List_NormalBMP, true, true, true) },
                // ColorValue LibEdit Logs
                { 9060, new Entry(true, true, true, true, false, Locale.Library_UpdateLog_ColorValue, true, true, true) },
                { 9061, new Entry(true, true, true, true, false, Locale.Library_UpdateLog_KeyColorManagement, true, true, true) },
                { 9062, new Entry(true, true, true, true, false, Locale.Library_UpdateLog_AppearanceReference, true, true, true) },
                { 9063, new Entry(true, true, true, true, false, Locale.Library_UpdateLog_Metameris, true, true, true) },
                // Xlimit setting
                { 2501, new Entry(true, false, true, false, false, Color.Color_PrintedMatter, true, true, true) },
                { 2502, new Entry(true, false, true, false, false, Color.Color_BlankPaperMedia,true, true, true) },
                { 2503, new Entry(true, false, true, false, false, Color.Color_AntiCounterfeit,true, true, true) },
                { 2504, new Entry(true, false, true, false, false, Color.Color_CustomContent,  true, true, true) },
                { 2505, new Entry(true, false, true, false, false, Color.Color_BlankPaper_1,   true, true, true) },
                { 2506, new Entry(true, false, true, false, false, Color.Color_BlankPaper_2,   true, true, true) },
                { 2507, new Entry(true, false, true, false, false, Color.Color_BlankPaper_3,   true, true, true) },
                { 2508, new Entry(true, false, true, false, false, Color.Color_BlankPaper_4,   true, true, true) },
                // Xlimit setting QA codes
                { 8910, new Entry(true, false, true, false, false, "Alphabet", true, true, true) },
                { 8911, new Entry(true, false, true, false, false, "Alphabet Color", true, true, true) },
                { 8912, new Entry(true, false, true, false, false, "Alphabet Large Color", true, true, true) },
                { 8913, new Entry(true, false, true, false, false, "Alphabet Small Color", true, true, true) },
                { 8914, new Entry(true, false, true, false, false, "Point", true, true, true) },
                { 8915, new Entry(true, false, true, false, false, "Frame", true, true, true) },
                { 8916, new Entry(true, false, true, false, false, "Interior", true, true, true) },
                { 8917, new Entry(true, false, true, false, false, "User Def1", true, true, true) },
                { 8918, new Entry(true, false, true, false, false, "User Def2", true, true, true) },
                { 8919, new Entry(true, false, true, false, false, "User Def3", true, true, true) },
                { 8900, new Entry(true, false, true, false, false, "OneCharacter", true, true, true) },
                { 3051, new Entry(true, false, true, false, false,  "Color Chart: Tech CMYK 2-Solid",     true, true, true) },
                { 3052, new Entry(true, false, true, false, false,  "Color Chart: Tech CMYK 4-Color",     true, true, true) },

                // graph curves connect mode
                { 3601, new Entry(true, false, true, false, false,  Locale.GC_SJ,     true, true, true) },
                { 3602, new Entry(true, false, true, false, false,  Locale.GC_SJF,    true, true, true) },
                { 3603, new Entry(true, false, true, false, false,  Locale.GC_DJ,     true, true, true) },
                { -3601, new Entry(true, false, true, false, false,  Locale.GC_SJ,     true, true, true) },
                { -3602, new Entry(true, false, true, false, false,  Locale.GC_SJF,    true, true, true) },
                { -3603, new Entry(true, false, true, false, false,  Locale.GC_DJ,     true, true, true) },
            };

            /// <summary>
            /// Same miss behavior as the feature table's TryGetValue. The parameter is named
            /// featureCode, but here it receives the color index from IsIndexAvailable.
            /// </summary>
            public bool TryGetValue(int featureCode, out Entry e) => _entries.TryGetValue(featureCode, out e);
        }

        /// <summary>
        /// Holds the illuminat table read by IsIlluminatAvailable; it offers lookup only, with no
        /// export.
        /// </summary>
        internal class ProductStateToIlluminatMap
        {
            /// <summary>
            /// Twenty-six keys: 1 to 16, 20 to 28, and 40. Pro and Trial are true on every row,
            /// while Lite and Viewer are true only for keys 1 to 5 and 10. So
            /// IsIlluminatAvailable(Lite, 3) is true, (Lite, 6) is false, and (Pro, 17) is false
            /// because 17 is not a key. Several names repeat on different keys, such as
            /// Locale.ColorF9 on 8, 12 and 26, but each key is still judged only by its own row.
            /// </summary>
            private Dictionary<int, Entry> _entries = new Dictionary<int, Entry>
            {
                { 1, new Entry(true, true, true, true, false, Locale.Color_D93 ,      true, true, true) },
                { 2, new Entry(true, true, true, true, false, Locale.Color_D75,       true, true, true) },
                { 3, new Entry(true, true, true, true, false, Locale.Color_D65,       true, true, true) },
                { 4, new Entry(true, true, true, true, false, Locale.Color_Type_B ,   true, true, true) },
                { 5, new Entry(true, true, true, true, false, Locale.Color_A,         true, true, true) },
                { 6, new Entry(true, false, true, false, false, Locale.Color_F11,     true, true, true) },
                { 7, new Entry(true, false, true, false, false, Locale.ColorF10,      true, true, true) },
                { 8, new Entry(true, false, true, false, false, Locale.ColorF9,       true, true, true) },
                { 9, new Entry(true, false, true, false, false, Locale.ColorF7,       true, true, true) },
                { 10, new Entry(true, true, true, true, false, Locale.ColorF8,        true, true, true) },
                { 11, new Entry(true, false, true, false, false, Locale.ColorF4,      true, true, true) },
                { 12, new Entry(true, false, true, false, false, Locale.ColorF9,      true, true, true) },
                { 13, new Entry(true, false, true, false, false, Locale.ColorF5,      true, true, true) },
                { 14, new Entry(true, false, true, false, false, Locale.ColorF2,      true, true, true) },
                { 15, new Entry(true, false, true, false, false, Locale.ColorF4,      true, true, true) },
                { 16, new Entry(true, false, true, false, false, Locale.ColorF1,      true, true, true) },
                { 20, new Entry(true, false, true, false, false, Locale.ColorF11,     true, true, true) },
                { 21, new Entry(true, false, true, false, false, Locale.ColorF12,     true, true, true) },
                { 22, new Entry(true, false, true, false, false, Locale.ColorF8,      true, true, true) },
                { 23, new Entry(true, false, true, false, false, Locale.ColorF7,      true, true, true) },
                { 24, new Entry(true, false, true, false, false, Locale.ColorF10,     true, true, true) },
                { 25, new Entry(true, false, true, false, false, Locale.ColorF6,      true, true, true) },
                { 26, new Entry(true, false, true, false, false, Locale.ColorF9,      true, true, true) },
                { 27, new Entry(true, false, true, false, false, Locale.ColorF2,      true, true, true) },
                { 28, new Entry(true, false, true, false, false, Locale.ColorF3,       true, true, true) },
                { 40, new Entry(true, false, true, false, false, Locale.ColorDW,      true, true, true) },
            };

            /// <summary>
            /// The parameter is named featureCode here too; IsIlluminatAvailable passes its
            /// illuminatEnum value straight in.
            /// </summary>
            public bool TryGetValue(int featureCode, out Entry e) => _entries.TryGetValue(featureCode, out e);
        }

        /// <summary>
        /// Extension on WelrevelProductState, called as state.IsFeatureAvailable(code). The answer
        /// comes in two steps: a table lookup that denies any unknown code, then a switch that
        /// picks one edition flag. For example, Lite with 101 finds (true, false, true, false, ...)
        /// and returns e.Lite, which is false. Viewer with 201 returns e.Free, which is true. Pro
        /// with a code absent from the table returns false before the switch is reached.
        /// </summary>
        public static bool IsFeatureAvailable(this WelrevelProductState state, int featureCode)
        {
            // Unknown codes are denied for every edition, Pro included, so any new feature code
            // must be added to the table before any edition can use it.
            if (_feature.TryGetValue(featureCode, out var e) == false) return false;

            // Each case returns at once and none falls through, so the order of the cases does not
            // affect the result.
            switch (state)
            {
                // Pro reads the first constructor argument, which is true in every feature row.
                case WelrevelProductState.Pro:    return e.Pro;
                // Lite reads the second constructor argument.
                case WelrevelProductState.Lite:   return e.Lite;
                // Trial reads the third constructor argument, not the fourth.
                case WelrevelProductState.Trial:  return e.Trial;
                // Viewer reads Free, which holds the fourth constructor argument.
                case WelrevelProductState.Viewer: return e.Free;
            }
            // Reached for any WelrevelProductState value that has no case above, including
            // undeclared numeric values cast to the enum. Those are denied rather than treated as
            // any edition.
            return false;
        }
        /// <summary>
        /// Same two-step pattern as IsFeatureAvailable, but against the color table. That table is
        /// independent of the feature table even where keys coincide. Code 3031 is (true, true,
        /// true, false) in the feature table and (true, false, true, false) in the color table. For
        /// Lite, IsFeatureAvailable with 3031 therefore returns true while IsIndexAvailable with
        /// 3031 returns false.
        /// </summary>
        public static bool IsIndexAvailable(this WelrevelProductState state, int colorIndex)
        {
            // The index gets no sign normalization or range check before the lookup: -800 and 800
            // are looked up as different keys, and any index outside the table returns false.
            if (_color.TryGetValue(colorIndex, out var e) == false) return false;

            // Same edition mapping as in IsFeatureAvailable: four named states, each reading one
            // flag.
            switch (state)
            {
                // For example, Pro with index 800 returns true.
                case WelrevelProductState.Pro:    return e.Pro;
                // Lite with 800 returns false, because that row's second argument is false; Lite
                // with 360 returns true.
                case WelrevelProductState.Lite:   return e.Lite;
                // Trial reads the third constructor argument of the color row.
                case WelrevelProductState.Trial:  return e.Trial;
                // Viewer with 900 returns false, while Viewer with 1101, whose row is all true,
                // returns true.
                case WelrevelProductState.Viewer: return e.Free;
            }
            // Same denial as at the end of IsFeatureAvailable, for any state value not named in
            // the switch.
            return false;
        }
        /// <summary>
        /// Same pattern over the illuminat table. The int parameter is used as the key exactly as
        /// passed, so only the listed numeric values can succeed.
        /// </summary>
        public static bool IsIlluminatAvailable(this WelrevelProductState state, int illuminatEnum)
        {
            // Missing keys, such as 0, 17 to 19, 29 to 39 or anything above 40, return false here.
            if (_illuminat.TryGetValue(illuminatEnum, out var e) == false) return false;

            // Edition switch identical to those in the other two query methods.
            switch (state)
            {
                // Pro returns true for every listed illuminat key.
                case WelrevelProductState.Pro:    return e.Pro;
                // Lite returns true only for keys 1 to 5 and 10.
                case WelrevelProductState.Lite:   return e.Lite;
                // Trial returns true for every listed illuminat key.
                case WelrevelProductState.Trial:  return e.Trial;
                // Viewer covers the same set as Lite: keys 1 to 5 and 10.
                case WelrevelProductState.Viewer: return e.Free;
            }
            // Same fallback denial for state values the switch does not name.
            return false;
        }

        /// <summary>
        /// Returns only the feature codes whose row has IsUsePermission set, each with its three
        /// role flags; it does not return every feature code. The work is delegated to the feature
        /// map, which builds a new dictionary on each call, so callers may keep or edit the result
        /// without affecting the table.
        /// </summary>
        public static Dictionary<int, Dictionary<string, bool>> GetAllFeatureEntry()
        {
            // Delegates directly. Any ArgumentException raised while adding role keys inside
            // GetUsePermissionEntry propagates from here.
            return _feature.GetUsePermissionEntry();
        }

        /// <summary>
        /// Returns code-to-name pairs for every feature code, including 0, as a new dictionary on
        /// each call. Color and illuminat names are not included.
        /// </summary>
        public static Dictionary<int, string> GetFeatureNameDict()
        {
            // Delegates to the feature map's method of the same name. The static method and the
            // instance method belong to different classes, so this call is not recursive.
            return _feature.GetFeatureNameDict();
        }
    }
}
