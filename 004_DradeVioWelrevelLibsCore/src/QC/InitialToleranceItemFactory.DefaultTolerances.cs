/*
 * Fills a fixed default tolerance table for the QC list items and keeps it in a static field of
 * the partial class. A single private static method builds it from literals; no entry's numbers
 * come from another entry, so codes that share numbers only stay equal if each is edited. Most
 * codes get signed bounds centred on 0.0 at one of four half-widths (0.01, 0.8, 1.0, 2.0). A few
 * use absolute ranges: around 100.0, from 0.0 to 1.0, or between 4.0 and 5.5. The rest get a
 * single distance limit or the one ellipse item.
 */
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public partial class InitialToleranceItemFactory
    {
        /// <summary>
        /// Builds the default tolerance builder for each ListItemCode and publishes the table
        /// through _initialToleranceForItem. Each call creates a new set of builder objects and
        /// replaces the whole table. Anything that took a builder from an earlier table keeps that
        /// object, and edits to it do not reach the new table. Three builder kinds are used.
        /// UpperLowerToleranceBuilder carries Upper, Lower, Warning and Target.
        /// NormToleranceBuilder carries only Distance and Warning. A single EllipseToleranceBuilder
        /// carries AxisLength. Warning is 0.8 on every entry that sets it, whatever the scale of
        /// that entry's bounds. A code with no Add call below gets no entry.
        /// </summary>
        private static void Initialize()
        {
            // The table is filled in a local variable and only assigned to the field after the
            // last Add. Dictionary.Add throws ArgumentException when its key is already present,
            // so each ListItemCode may appear once. A second entry for an existing code makes the
            // method throw before the assignment, and the field keeps whatever it held before. The
            // order of the Add calls has no effect on lookups. Dictionary does not promise to
            // enumerate in insertion order, so nothing should rely on this order either.
            Dictionary<ListItemCode, IToleranceBuilder> dictionary = new Dictionary<ListItemCode, IToleranceBuilder>();

            // The braces after Upper, Lower, Warning and Target are nested object initializers
            // without new. They set Value and Enabled on the object that each property getter
            // already returns; they do not assign the property itself. The builder's constructor
            // must therefore have created these items, because a null from a getter would throw
            // NullReferenceException here. The items must also be reference types, since C# does
            // not allow this syntax on a property of struct type. This group's defaults put the
            // bounds at ±0.8 around a target of 0.0, a band 1.6 wide. Both bounds are switched
            // off, and only Warning and Target are enabled.
            dictionary.Add(ListItemCode.BG_DE2000, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_DE2000 gets its own builder, created by a separate new expression with the same
            // four values as BG_DE2000. Replacing one entry's builder in the table leaves the
            // other entry pointing at its own object.
            dictionary.Add(ListItemCode.KU_DE2000, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_DE2000 completes the BG, KU and OD trio for DE2000. With Upper 0.8 and Lower
            // -0.8, Warning 0.8 has the same number as Upper.
            dictionary.Add(ListItemCode.OD_DE2000, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // The CMCm trio repeats the DE2000 numbers exactly. Since both bounds are written with
            // Enabled = false, this entry starts with only Warning and Target active.
            dictionary.Add(ListItemCode.BG_CMCm, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_CMCm matches KU_DE2000 value for value. The two differ only in key, so a lookup
            // by either code returns a different builder with the same defaults.
            dictionary.Add(ListItemCode.KU_CMCm, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_CMCm closes the CMCm trio. Six codes so far share the ±0.8 pattern, each written
            // out in full rather than produced by a shared helper.
            dictionary.Add(ListItemCode.OD_CMCm, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Only KU and OD receive a CIE_L entry here; no Add call in this method pairs the BG
            // prefix with CIE_L.
            dictionary.Add(ListItemCode.KU_CIE_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_CIE_L keeps the ±0.8 band. A value of 0.5 lies 0.5 above target 0.0 and 0.3 short
            // of Upper.
            dictionary.Add(ListItemCode.OD_CIE_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // The Contrast_LE set covers all three prefixes, BG, KU and OD, unlike the CIE_L pair
            // just above, and again uses ±0.8.
            dictionary.Add(ListItemCode.BG_Contrast_LE, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_Contrast_LE is a different key from KU_Contrast and KU_Contrast_CIE_L further
            // down. All three end up with ±0.8, but each is written separately.
            dictionary.Add(ListItemCode.KU_Contrast_LE, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_Contrast_LE ends the first unbroken run of ±0.8 entries that began with
            // BG_DE2000. The next Add starts the a-component group.
            dictionary.Add(ListItemCode.OD_Contrast_LE, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // For the a component, BG gets only a CIE_a entry, while KU and OD each get both
            // CMCm_a and CIE_a below. BG therefore has one key here and the others two.
            dictionary.Add(ListItemCode.BG_CIE_a, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_CMCm_a and KU_CIE_a further down are separate keys, each with its own ±0.8
            // builder. The same holds for the OD and _b codes.
            dictionary.Add(ListItemCode.KU_CMCm_a, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_CMCm_a pairs with KU_CMCm_a. Both take Lower -0.8, so the distance from Lower to
            // Upper is 1.6.
            dictionary.Add(ListItemCode.OD_CMCm_a, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_CIE_a is the KU counterpart of BG_CIE_a, with the same ±0.8 band and Target 0.0
            // enabled.
            dictionary.Add(ListItemCode.KU_CIE_a, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_CIE_a finishes the a-component block: five Add calls in all, one for BG and two
            // each for KU and OD.
            dictionary.Add(ListItemCode.OD_CIE_a, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // The b-component block repeats the a-component layout: BG_CIE_b alone for BG, then
            // CMCm_b and CIE_b for KU and for OD.
            dictionary.Add(ListItemCode.BG_CIE_b, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_CMCm_b takes ±0.8. A value of -0.9 sits 0.1 past Lower, though Lower starts
            // disabled.
            dictionary.Add(ListItemCode.KU_CMCm_b, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_CMCm_b uses the same four literals as every other ±0.8 entry, so changing the
            // default for this one code means editing only this block.
            dictionary.Add(ListItemCode.OD_CMCm_b, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_CIE_b mirrors KU_CIE_a on the b component with identical numbers.
            dictionary.Add(ListItemCode.KU_CIE_b, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_CIE_b is the last ±0.8 colour-component entry before the narrow ±0.01 Chroma
            // entries.
            dictionary.Add(ListItemCode.OD_CIE_b, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_Chroma has bounds of ±0.01 instead of the ±0.8 used by the other KU entries, a
            // band 0.02 wide around target 0.0. The same ±0.01 applies to OD_Chroma, KU_Hue and
            // OD_Hue. Other chroma and hue codes further down use either the norm form or ±2.0
            // bounds.
            dictionary.Add(ListItemCode.KU_Chroma, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.01, Enabled = false },
                Lower = { Value = -0.01, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_Chroma shares KU_Chroma's ±0.01 bounds, so Upper minus Lower is 0.02, while
            // Warning stays at 0.8, forty times that span.
            dictionary.Add(ListItemCode.OD_Chroma, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.01, Enabled = false },
                Lower = { Value = -0.01, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_Contrast sits between the Chroma and Hue pairs but uses the ±0.8 bounds again, so
            // the four ±0.01 entries are not next to each other in the source.
            dictionary.Add(ListItemCode.KU_Contrast, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_Contrast matches KU_Contrast. No BG_Contrast entry is added, though BG does get
            // BG_ContrastRatio below.
            dictionary.Add(ListItemCode.OD_Contrast, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_Hue uses the narrow ±0.01 bounds. A value of 0.02 is twice as far from target 0.0
            // as Upper is.
            dictionary.Add(ListItemCode.KU_Hue, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.01, Enabled = false },
                Lower = { Value = -0.01, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_Hue completes the four ±0.01 entries: KU_Chroma, OD_Chroma, KU_Hue and OD_Hue.
            // Changing the narrow default means changing all four blocks.
            dictionary.Add(ListItemCode.OD_Hue, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.01, Enabled = false },
                Lower = { Value = -0.01, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // BG_ContrastRatio uses the same ±0.8 around 0.0 as the colour differences, not the
            // one-sided 0.0 to 1.0 range of SGCR.
            dictionary.Add(ListItemCode.BG_ContrastRatio, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // A norm entry carries a single Distance limit instead of signed bounds, so it has no
            // Lower and no Target. The 1.0 limit starts switched off, and only Warning is on.
            // SG_DE2000_Cent is a norm, while SGL_DE2000_Cent, SGa_DE2000_Cent and SGb_DE2000_Cent
            // below use signed ±0.8 bounds.
            dictionary.Add(ListItemCode.SG_DE2000_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SG_CMCm_Cent is added straight after SG_DE2000_Cent and before the DE2000 signed
            // triple. Several norms therefore appear one measure ahead of their own SGL, SGa and
            // SGb entries. Distance 1.0 with Warning 0.8 puts Warning at 80 percent of the limit.
            dictionary.Add(ListItemCode.SG_CMCm_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // The SGL_, SGa_ and SGb_ entries with the _Cent suffix take signed ±0.8 bounds, the
            // same as the BG, KU and OD items. The SG_ entry of the same measure is a norm. This
            // split repeats for the CMCm, Diff, 6 and CIE_L measures.
            dictionary.Add(ListItemCode.SGL_DE2000_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGa_DE2000_Cent carries four items where the DE2000 norm carries two, and its Target
            // 0.0 sits midway between -0.8 and 0.8.
            dictionary.Add(ListItemCode.SGa_DE2000_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGb_DE2000_Cent closes the DE2000 triple, so L, a and b get three separate builders
            // with identical numbers.
            dictionary.Add(ListItemCode.SGb_DE2000_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG_6_Cent is a norm placed between the DE2000 and CMCm triples, well before the SGL,
            // SGa and SGb entries for 6.
            dictionary.Add(ListItemCode.SG_6_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGL_CMCm_Cent starts the CMCm triple. Its norm, SG_CMCm_Cent, was already added
            // before the DE2000 triple.
            dictionary.Add(ListItemCode.SGL_CMCm_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGa_CMCm_Cent keeps ±0.8, the same width as the BG, KU and OD colour entries, not
            // the ±2.0 of the later SG2 group.
            dictionary.Add(ListItemCode.SGa_CMCm_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGb_CMCm_Cent ends the CMCm triple with the same four literals as its two siblings.
            dictionary.Add(ListItemCode.SGb_CMCm_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG_Diff_Cent comes directly before its own signed triple, unlike SG_CMCm_Cent and
            // SG_6_Cent, which are each shifted by one measure.
            dictionary.Add(ListItemCode.SG_Diff_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGL_Diff_Cent takes Upper 0.8 and Lower -0.8. A value of 0.6 is 0.2 inside Upper.
            dictionary.Add(ListItemCode.SGL_Diff_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGa_Diff_Cent mirrors SGL_Diff_Cent. Every item except the two bounds starts
            // enabled.
            dictionary.Add(ListItemCode.SGa_Diff_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGb_Diff_Cent completes the Diff triple: three independent builders with the same
            // defaults.
            dictionary.Add(ListItemCode.SGb_Diff_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG_7_Cent is a norm with Distance 1.0, but this method adds no SGL_7_Cent,
            // SGa_7_Cent or SGb_7_Cent entries, unlike for 6.
            dictionary.Add(ListItemCode.SG_7_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // The 6 triple follows SG_7_Cent rather than SG_6_Cent, which was added earlier
            // between the DE2000 and CMCm triples.
            dictionary.Add(ListItemCode.SGL_6_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGa_6_Cent uses ±0.8, SGa_6_Ratio below is a norm, and SGa2_6 takes ±2.0. These are
            // three separate defaults for closely named keys.
            dictionary.Add(ListItemCode.SGa_6_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGb_6_Cent ends the 6 triple with a band 1.6 wide centred on 0.0.
            dictionary.Add(ListItemCode.SGb_6_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG_6_Diff_Cent begins a run of three norms. Each norm initializer sets only Distance
            // and Warning and leaves any other state as the NormToleranceBuilder constructor made
            // it.
            dictionary.Add(ListItemCode.SG_6_Diff_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SG_7_Diff_Cent repeats the 1.0 limit. Its Distance starts disabled, like every other
            // norm in this method.
            dictionary.Add(ListItemCode.SG_7_Diff_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGCR_7_Diff_Cent is a norm, whereas SGCR and SGCR_6 further down take a 0.0 to 1.0
            // range. Its Distance 1.0 equals that range's Upper.
            dictionary.Add(ListItemCode.SGCR_7_Diff_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SG_CIE_L_Cent is a norm placed directly before its SGL, SGa and SGb triple, the same
            // layout as Diff.
            dictionary.Add(ListItemCode.SG_CIE_L_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGL_CIE_L_Cent starts the last SG signed triple with ±0.8 bounds.
            dictionary.Add(ListItemCode.SGL_CIE_L_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGa_CIE_L_Cent combines the a prefix with the CIE_L measure as its name stands, and
            // shares the triple's numbers.
            dictionary.Add(ListItemCode.SGa_CIE_L_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGb_CIE_L_Cent closes the CIE_L triple. After it only norms follow until SGCR.
            dictionary.Add(ListItemCode.SGb_CIE_L_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGChroma_Cent is a norm with limit 1.0, while SGChroma2_DE2000_Cent below takes
            // signed ±2.0 bounds. The table treats the two keys independently.
            dictionary.Add(ListItemCode.SGChroma_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGHue_Cent mirrors SGChroma_Cent, with Distance 1.0 off and Warning 0.8 on. The
            // SGHue2 keys below use ±2.0 instead.
            dictionary.Add(ListItemCode.SGHue_Cent, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGCR and SGCR_6 use a one-sided range: Lower is 0.0, Upper is 1.0, and the target
            // sits on the lower bound. Every value inside the bounds is therefore at or above the
            // target. The symmetric ±0.8 pattern of the colour-difference entries does not apply
            // here.
            dictionary.Add(ListItemCode.SGCR, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = 0.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGCR_6 copies SGCR's 0.0 to 1.0 range. A value of 0.5 lies 0.5 above Target and 0.5
            // below Upper.
            dictionary.Add(ListItemCode.SGCR_6, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = 0.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGCR_Ratio, SGCR_6_Ratio, SGCR_7, SGCR_7_Ratio, SGa_6_Ratio and SGb_6_Ratio are
            // norms with a 1.0 limit. SGCR and SGCR_6 just above use an upper/lower range of 0.0
            // to 1.0 instead.
            dictionary.Add(ListItemCode.SGCR_Ratio, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGCR_6_Ratio is a norm like SGCR_Ratio and sits beside the ranged SGCR_6 above.
            dictionary.Add(ListItemCode.SGCR_6_Ratio, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGCR_7 takes a norm where SGCR and SGCR_6 take ranges, so the 7 variant has no Lower
            // or Target item.
            dictionary.Add(ListItemCode.SGCR_7, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGCR_7_Ratio repeats the 1.0 limit, so SGCR_7 and its Ratio variant carry identical
            // defaults.
            dictionary.Add(ListItemCode.SGCR_7_Ratio, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGa_6_Ratio is a norm, although SGa_6_Cent above uses ±0.8. Every key in this method
            // that ends in _Ratio gets a NormToleranceBuilder; BG_ContrastRatio, without the
            // underscore, does not.
            dictionary.Add(ListItemCode.SGa_6_Ratio, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // SGb_6_Ratio ends the norm run. Only a and b variants get a 6_Ratio key; there is no
            // SGL_6_Ratio.
            dictionary.Add(ListItemCode.SGb_6_Ratio, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // From SG2_DE2000 on, the bounds widen from ±0.8 to ±2.0, a band 4.0 wide around 0.0.
            // This covers the SG2, SGChroma2, SGHue2, plain SGa/SGb, BC, SB, SD and most CK
            // entries. Warning stays at 0.8, so here it is smaller than the bound instead of equal
            // to it.
            dictionary.Add(ListItemCode.SG2_DE2000, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG2_CMCm keeps ±2.0. Its band of 4.0 is 2.5 times the 1.6 band of the ±0.8 colour
            // entries.
            dictionary.Add(ListItemCode.SG2_CMCm, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG2_CIE_L starts the L, a, b run of the SG2 group with the same ±2.0 defaults.
            dictionary.Add(ListItemCode.SG2_CIE_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG2_CIE_a shares the ±2.0 band, and Warning 0.8 is 40 percent of Upper 2.0.
            dictionary.Add(ListItemCode.SG2_CIE_a, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG2_CIE_b completes the first L, a, b set of the SG2 group.
            dictionary.Add(ListItemCode.SG2_CIE_b, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG2_CIE_L2 is a different key from SG2_CIE_L. It starts a second L, a, b set that
            // carries the same numbers.
            dictionary.Add(ListItemCode.SG2_CIE_L2, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG2_CIE_a2 matches SG2_CIE_a, and the two keys map to builders made by separate new
            // expressions.
            dictionary.Add(ListItemCode.SG2_CIE_a2, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG2_CIE_b2 ends the second set. The SG2 group holds eight entries, from SG2_DE2000
            // to here.
            dictionary.Add(ListItemCode.SG2_CIE_b2, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGChroma2_DE2000 takes ±2.0 around 0.0. With Lower -2.0, a value of -1.5 is 0.5
            // inside the band.
            dictionary.Add(ListItemCode.SGChroma2_DE2000, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGHue2_DE2000 pairs with SGChroma2_DE2000. The _Cent and CMCm variants of both come
            // a few entries later.
            dictionary.Add(ListItemCode.SGHue2_DE2000, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGa2_6 is the ±2.0 key for a with 6, separate from SGa_6_Cent (±0.8) and SGa_6_Ratio
            // (norm).
            dictionary.Add(ListItemCode.SGa2_6, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGb2_6 matches SGa2_6 for the b component.
            dictionary.Add(ListItemCode.SGb2_6, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGa2_7 supplies a ±2.0 default for 7, although this method adds no SGa_7_Cent entry.
            dictionary.Add(ListItemCode.SGa2_7, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGb2_7 ends the 6 and 7 pairs of the SGa2 and SGb2 keys.
            dictionary.Add(ListItemCode.SGb2_7, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGa and SGb are plain codes with ±2.0 bounds, separate from the ±0.8 SGa_*_Cent and
            // SGb_*_Cent entries above.
            dictionary.Add(ListItemCode.SGa, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGChroma2_DE2000_Cent uses ±2.0 like its key without _Cent. Here the _Cent suffix
            // does not go with a ±0.8 band, as it does for the SGL, SGa and SGb triples.
            dictionary.Add(ListItemCode.SGChroma2_DE2000_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGHue2_DE2000_Cent mirrors the Chroma _Cent entry above.
            dictionary.Add(ListItemCode.SGHue2_DE2000_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGChroma2_CMCm_Cent is added before the plain SGChroma2_CMCm key, and both end up
            // with ±2.0.
            dictionary.Add(ListItemCode.SGChroma2_CMCm_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGHue2_CMCm_Cent gives the Hue CMCm _Cent key the same 4.0-wide band.
            dictionary.Add(ListItemCode.SGHue2_CMCm_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGChroma2_CMCm is the CMCm key without _Cent, placed after its _Cent counterpart.
            dictionary.Add(ListItemCode.SGChroma2_CMCm, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGHue2_CMCm completes the four Chroma2 and Hue2 CMCm keys.
            dictionary.Add(ListItemCode.SGHue2_CMCm, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Six Chroma2 and Hue2 entries separate SGb from SGa. Both get ±2.0, so their defaults
            // match even though they are far apart in the source.
            dictionary.Add(ListItemCode.SGb, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGa2_6_Cent uses ±2.0, the same as SGa2_6, so for these keys _Cent does not change
            // the bound.
            dictionary.Add(ListItemCode.SGa2_6_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SGb2_6_Cent ends the SG-style ±2.0 entries. No SGa2_7_Cent or SGb2_7_Cent is added.
            dictionary.Add(ListItemCode.SGb2_6_Cent, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // BC, SB and SD each get CIE_b, CMCm, DE2000, CIE_L and CIE_a entries, all with ±2.0
            // bounds around 0.0. The entries are grouped by measure rather than by prefix.
            dictionary.Add(ListItemCode.BC_CIE_b, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SB_CIE_b follows BC_CIE_b with the same ±2.0 band.
            dictionary.Add(ListItemCode.SB_CIE_b, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SD_CIE_b completes the CIE_b trio of BC, SB and SD.
            dictionary.Add(ListItemCode.SD_CIE_b, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // BC_CMCm begins the CMCm trio. A value of 2.5 sits 0.5 above Upper 2.0, though Upper
            // starts disabled.
            dictionary.Add(ListItemCode.BC_CMCm, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SB_CMCm repeats the trio's numbers, Lower -2.0 to Upper 2.0.
            dictionary.Add(ListItemCode.SB_CMCm, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SD_CMCm closes the CMCm trio.
            dictionary.Add(ListItemCode.SD_CMCm, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // BC_DE2000 uses ±2.0, while BG_DE2000 at the top uses ±0.8, so the BC and BG prefixes
            // get different widths for the same measure.
            dictionary.Add(ListItemCode.BC_DE2000, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SB_DE2000 matches BC_DE2000.
            dictionary.Add(ListItemCode.SB_DE2000, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SD_DE2000 closes the DE2000 trio.
            dictionary.Add(ListItemCode.SD_DE2000, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // BC_CIE_L begins the CIE_L trio. Unlike BG, BC does get a CIE_L entry.
            dictionary.Add(ListItemCode.BC_CIE_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SB_CIE_L shares the 4.0-wide band around 0.0.
            dictionary.Add(ListItemCode.SB_CIE_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SD_CIE_L closes the CIE_L trio.
            dictionary.Add(ListItemCode.SD_CIE_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // BC_CIE_a starts the last trio of this block.
            dictionary.Add(ListItemCode.BC_CIE_a, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SB_CIE_a repeats ±2.0 around 0.0.
            dictionary.Add(ListItemCode.SB_CIE_a, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SD_CIE_a is the fifteenth and last entry of the BC, SB, SD block: five measures
            // times three prefixes.
            dictionary.Add(ListItemCode.SD_CIE_a, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // SG_Diff_Cent_LE takes ±2.0 bounds. SG_Diff_Cent is a norm with limit 1.0, and
            // SGL_Diff_Cent uses ±0.8. Each key keeps its own values, and none of them is derived
            // from another.
            dictionary.Add(ListItemCode.SG_Diff_Cent_LE, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // The four Degree entries here are the only place where a bound starts enabled. Upper
            // is 5.0, switched on and marked CanEdit = false, while Lower at 4.0 stays off. The
            // target equals the upper bound, so the reference value sits on the edge of the range,
            // not in its middle. The range 4.0 to 5.0 is one unit wide and lies entirely at or
            // below the target. CanEdit is set only on these Upper items and on the Degree entries
            // further down; every other item keeps the builder's default.
            dictionary.Add(ListItemCode.DegreeSPCP, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 5.0, Enabled = true, CanEdit = false },
                Lower = { Value = 4.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 5.0, Enabled = true }
            });
            // DegreeNSPD copies DegreeSPCP. A value of 5.2 is 0.2 above both Upper and Target, and
            // 4.5 is 0.5 below them.
            dictionary.Add(ListItemCode.DegreeNSPD, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 5.0, Enabled = true, CanEdit = false },
                Lower = { Value = 4.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 5.0, Enabled = true }
            });
            // DegreeSPD uses the same literals. Warning 0.8 is 80 percent of the 1.0 span between
            // Lower 4.0 and Upper 5.0.
            dictionary.Add(ListItemCode.DegreeSPD, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 5.0, Enabled = true, CanEdit = false },
                Lower = { Value = 4.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 5.0, Enabled = true }
            });
            // DegreeAll is the fourth of these entries. The Project_Degree*All keys further down
            // use 4.5 to 5.5 instead, 0.5 higher at both ends.
            dictionary.Add(ListItemCode.DegreeAll, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 5.0, Enabled = true, CanEdit = false },
                Lower = { Value = 4.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 5.0, Enabled = true }
            });
            // Project_Distance and Project_Distance_R are norms with a 2.0 limit, twice the 1.0
            // used by the SG norms. The Project_Distance_X and _Y entries further down use signed
            // ±2.0 bounds instead of a norm.
            dictionary.Add(ListItemCode.Project_Distance, new NormToleranceBuilder()
            {
                Distance = { Value = 2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // Project_Distance_R repeats Project_Distance's 2.0 limit, and Warning 0.8 is 40
            // percent of that Distance.
            dictionary.Add(ListItemCode.Project_Distance_R, new NormToleranceBuilder()
            {
                Distance = { Value = 2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // The thickness entries are absolute rather than centred on zero. The target is 100.0
            // with bounds at 98.0 and 102.0, i.e. 2.0 either side, and both bounds are off. The
            // same three numbers are repeated for the _Project and _Project_R variants and for the
            // Thickness2 and Thickness3 families below. A change to the default thickness has to
            // be made in every one of these entries.
            dictionary.Add(ListItemCode.Thickness, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // Thickness_Project keeps the absolute 98.0 to 102.0 range. A value of 101.5 is 1.5
            // above Target and 0.5 below Upper.
            dictionary.Add(ListItemCode.Thickness_Project, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // Thickness_Project_R completes the first thickness trio. The _Diff keys that follow
            // use the same 2.0 margin around zero.
            dictionary.Add(ListItemCode.Thickness_Project_R, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // Thickness_Project_Diff and Thickness_Project_R_Diff are centred on 0.0 with ±2.0
            // bounds. That is the same 2.0 margin as the raw thickness entries, but without the
            // 100.0 offset. From here to Project_Offset_R_Y the builder is written without "()".
            // In C#, an object initializer after a type name calls the parameterless constructor
            // either way, and the trailing comma after Target is allowed. These entries therefore
            // behave the same as the ones written with parentheses.
            dictionary.Add(ListItemCode.Thickness_Project_Diff, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true },
            });
            // Thickness_Project_R_Diff mirrors Thickness_Project_Diff. Both are the only thickness
            // keys whose Target is 0.0.
            dictionary.Add(ListItemCode.Thickness_Project_R_Diff, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true },
            });
            // Project_Distance_X, Project_Distance_Y, their _R variants and the four
            // Project_Offset entries all use signed ±2.0 bounds around 0.0. Project_Distance
            // itself is a norm.
            dictionary.Add(ListItemCode.Project_Distance_X, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true },
            });
            // Project_Distance_R_X sits between the X and Y keys, so the R variants are
            // interleaved with the plain ones rather than grouped.
            dictionary.Add(ListItemCode.Project_Distance_R_X, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true },
            });
            // Project_Distance_Y takes ±2.0. The half-width equals Project_Distance's 2.0 norm
            // limit, but here it is a signed band 4.0 wide.
            dictionary.Add(ListItemCode.Project_Distance_Y, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true },
            });
            // Project_Distance_R_Y ends the four distance components.
            dictionary.Add(ListItemCode.Project_Distance_R_Y, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true },
            });
            // Project_Offset_X starts the offset keys. Unlike Project_Distance, there is no plain
            // Project_Offset entry in this method.
            dictionary.Add(ListItemCode.Project_Offset_X, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true },
            });
            // Project_Offset_R_X shares the ±2.0 band.
            dictionary.Add(ListItemCode.Project_Offset_R_X, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true },
            });
            // Project_Offset_Y repeats the pattern for Y.
            dictionary.Add(ListItemCode.Project_Offset_Y, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true },
            });
            // Project_Offset_R_Y closes the eight X and Y keys, all ±2.0 around 0.0.
            dictionary.Add(ListItemCode.Project_Offset_R_Y, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true },
            });
            // Same shape as DegreeSPCP, DegreeNSPD, DegreeSPD and DegreeAll, but shifted up by
            // 0.5. The range runs from 4.5 to 5.5, with the target on the upper bound. Here Upper
            // is switched off as well as locked with CanEdit = false. This entry and the three
            // Project_Degree*All entries after it therefore start with no active bound at all.
            dictionary.Add(ListItemCode.Degree, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 5.5, Enabled = false, CanEdit = false },
                Lower = { Value = 4.5, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 5.5, Enabled = true },
            });
            // Project_DegreeNSPDAll uses 4.5 to 5.5. A value of 5.0 sits midway, 0.5 below Target
            // 5.5.
            dictionary.Add(ListItemCode.Project_DegreeNSPDAll, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 5.5, Enabled = false, CanEdit = false },
                Lower = { Value = 4.5, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 5.5, Enabled = true },
            });
            // Project_DegreeSPCPAll repeats these values. Its Upper is marked CanEdit = false even
            // though it starts disabled.
            dictionary.Add(ListItemCode.Project_DegreeSPCPAll, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 5.5, Enabled = false, CanEdit = false },
                Lower = { Value = 4.5, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 5.5, Enabled = true },
            });
            // Project_DegreeSPDAll is the last of the 5.5 entries. No Project_DegreeAll key is
            // added beside them.
            dictionary.Add(ListItemCode.Project_DegreeSPDAll, new UpperLowerToleranceBuilder
            {
                Upper = { Value = 5.5, Enabled = false, CanEdit = false },
                Lower = { Value = 4.5, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 5.5, Enabled = true },
            });
            // The CK entries use signed ±2.0 bounds, with two exceptions. CK_DE20001 is a norm
            // with limit 1.0, and CK_Diff_Value uses ±1.0.
            dictionary.Add(ListItemCode.CK_DE2000, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // CK_CIE_a follows CK_DE2000 with ±2.0.
            dictionary.Add(ListItemCode.CK_CIE_a, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // CK_CIE_b completes the first a and b pair of the CK entries.
            dictionary.Add(ListItemCode.CK_CIE_b, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // CK_CIE_a1 is a separate key from CK_CIE_a with the same defaults.
            dictionary.Add(ListItemCode.CK_CIE_a1, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // CK_CIE_b1 ends the ±2.0 CK entries. CK_Diff_Value further down narrows to ±1.0.
            dictionary.Add(ListItemCode.CK_CIE_b1, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // CK_DE20001 is a separate key from CK_DE2000 above. It gets a norm with a 1.0 limit
            // instead of ±2.0 bounds.
            dictionary.Add(ListItemCode.CK_DE20001, new NormToleranceBuilder()
            {
                Distance = { Value = 1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true }
            });
            // The Thickness2 family repeats the 98.0 / 100.0 / 102.0 defaults. It also has an _L
            // variant, which the plain Thickness family does not have.
            dictionary.Add(ListItemCode.Thickness2, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // Thickness2_Project repeats the 2.0 margin around 100.0.
            dictionary.Add(ListItemCode.Thickness2_Project, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // Thickness2_Project_R matches its Thickness and Thickness3 counterparts.
            dictionary.Add(ListItemCode.Thickness2_Project_R, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // Thickness2_Project_L gives the _L variant the same 98.0 to 102.0 range. A value of
            // 97.0 falls 1.0 below Lower.
            dictionary.Add(ListItemCode.Thickness2_Project_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // The Thickness3 family mirrors Thickness2 exactly: the same four codes and the same
            // 98.0 / 100.0 / 102.0 defaults.
            dictionary.Add(ListItemCode.Thickness3, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // Thickness3_Project repeats the literals. The three thickness families together hold
            // eleven entries with identical numbers.
            dictionary.Add(ListItemCode.Thickness3_Project, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // Thickness3_Project_R mirrors Thickness2_Project_R.
            dictionary.Add(ListItemCode.Thickness3_Project_R, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // Thickness3_Project_L is the last thickness entry. The _Diff keys exist only for the
            // plain Thickness family.
            dictionary.Add(ListItemCode.Thickness3_Project_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 102.0, Enabled = false },
                Lower = { Value = 98.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 100.0, Enabled = true }
            });
            // CK_Diff_Value uses ±1.0 around 0.0, half the ±2.0 of the other CK entries.
            dictionary.Add(ListItemCode.CK_Diff_Value, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // EV_Attitude uses ±2.0 around 0.0, a band 4.0 wide.
            dictionary.Add(ListItemCode.EV_Attitude, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 2.0, Enabled = false },
                Lower = { Value = -2.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Angle_360 through Angle_740 run in steps of 10 and all take ±1.0 around 0.0, a band
            // 2.0 wide. Every entry gets its own builder instance. Editing one angle's defaults
            // through the table therefore leaves the other angles unchanged.
            dictionary.Add(ListItemCode.Spectral_360, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_370 is entry 2 of the Spectral run: (370 - 360) / 10 + 1 = 2.
            dictionary.Add(ListItemCode.Spectral_370, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_380 is entry 3, with the same Upper 1.0 and Lower -1.0, both disabled.
            dictionary.Add(ListItemCode.Spectral_380, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_390 is entry 4. Warning 0.8 is 80 percent of Upper 1.0 here, unlike the
            // ±0.8 entries, where the two are equal.
            dictionary.Add(ListItemCode.Spectral_390, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_400 is entry 5: (400 - 360) / 10 + 1 = 5.
            dictionary.Add(ListItemCode.Spectral_400, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_410 keeps the 2.0-wide band. A value of 0.9 lies 0.1 inside Upper.
            dictionary.Add(ListItemCode.Spectral_410, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_420 is entry 7 of 39, 32 entries before the run ends at 740.
            dictionary.Add(ListItemCode.Spectral_420, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_430 repeats the same four literals as every other Spectral key.
            dictionary.Add(ListItemCode.Spectral_430, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_440 is entry 9. Its KbyS_440 and Absorbance_440 counterparts below carry
            // the same ±1.0 defaults.
            dictionary.Add(ListItemCode.Spectral_440, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_450 is entry 10: (450 - 360) / 10 + 1 = 10.
            dictionary.Add(ListItemCode.Spectral_450, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_460 has Target 0.0 enabled and both bounds off, like the rest of the run.
            dictionary.Add(ListItemCode.Spectral_460, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_470 is entry 12. A value of -1.2 sits 0.2 past Lower.
            dictionary.Add(ListItemCode.Spectral_470, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_480 continues the 10-step sequence; skipping a suffix here would leave that
            // code without an entry.
            dictionary.Add(ListItemCode.Spectral_480, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_490 is entry 14, 25 entries before the end.
            dictionary.Add(ListItemCode.Spectral_490, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_500 is entry 15: (500 - 360) / 10 + 1 = 15.
            dictionary.Add(ListItemCode.Spectral_500, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_510 gets its own builder with Upper 1.0 and Lower -1.0.
            dictionary.Add(ListItemCode.Spectral_510, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_520 is entry 17. Its band is half as wide as the ±2.0 SG2 entries.
            dictionary.Add(ListItemCode.Spectral_520, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_530 shares the defaults of Angle_All, which is added after the run.
            dictionary.Add(ListItemCode.Spectral_530, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_540 is entry 19, one short of the midpoint of the 39 entries.
            dictionary.Add(ListItemCode.Spectral_540, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_550 is entry 20, the middle of the run, with 19 entries on each side.
            dictionary.Add(ListItemCode.Spectral_550, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_560 repeats the ±1.0 band. A value of 0.5 is halfway between Target and
            // Upper.
            dictionary.Add(ListItemCode.Spectral_560, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_570 is entry 22: (570 - 360) / 10 + 1 = 22.
            dictionary.Add(ListItemCode.Spectral_570, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_580 keeps Warning enabled at 0.8 while both bounds start off.
            dictionary.Add(ListItemCode.Spectral_580, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_590 is entry 24, 15 entries before Spectral_740.
            dictionary.Add(ListItemCode.Spectral_590, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_600 is entry 25: (600 - 360) / 10 + 1 = 25.
            dictionary.Add(ListItemCode.Spectral_600, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_610 uses the same literals, so its defaults are kept in step with the
            // others only by editing each block.
            dictionary.Add(ListItemCode.Spectral_610, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_620 is entry 27. Its band runs from -1.0 to 1.0, a width of 2.0.
            dictionary.Add(ListItemCode.Spectral_620, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_630 matches KbyS_630 and Absorbance_630 below value for value.
            dictionary.Add(ListItemCode.Spectral_630, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_640 is entry 29, ten entries before the end.
            dictionary.Add(ListItemCode.Spectral_640, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_650 is entry 30: (650 - 360) / 10 + 1 = 30.
            dictionary.Add(ListItemCode.Spectral_650, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_660 keeps Target 0.0 at the centre of the band.
            dictionary.Add(ListItemCode.Spectral_660, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_670 is entry 32. A value of 1.0 sits exactly on Upper.
            dictionary.Add(ListItemCode.Spectral_670, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_680 repeats the ±1.0 defaults with both bounds disabled.
            dictionary.Add(ListItemCode.Spectral_680, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_690 is entry 34, five before the last.
            dictionary.Add(ListItemCode.Spectral_690, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_700 is entry 35: (700 - 360) / 10 + 1 = 35.
            dictionary.Add(ListItemCode.Spectral_700, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_710 continues the run with the same four items.
            dictionary.Add(ListItemCode.Spectral_710, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_720 is entry 37, two before the end.
            dictionary.Add(ListItemCode.Spectral_720, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_730 is entry 38, the last but one of the Spectral run.
            dictionary.Add(ListItemCode.Spectral_730, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Spectral_740 is entry 39 and ends the run: (740 - 360) / 10 + 1 = 39. Angle_All
            // follows with its own literals.
            dictionary.Add(ListItemCode.Spectral_740, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Angle_All has its own ±1.0 defaults, equal to those of the individual angles but not
            // computed from them.
            dictionary.Add(ListItemCode.Angle_All, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Point_800 through Point_838 take ±1.0 around 0.0, 39 entries in all. No Point_839 to
            // Point_899 entries are added, and the next block starts at Point_900.
            dictionary.Add(ListItemCode.KbyS_360, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_370 is entry 2 of the KbyS run, which uses the same suffixes 360 to 740 as the
            // Spectral keys.
            dictionary.Add(ListItemCode.KbyS_370, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_380 repeats the ±1.0 band around 0.0.
            dictionary.Add(ListItemCode.KbyS_380, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_390 is entry 4: (390 - 360) / 10 + 1 = 4.
            dictionary.Add(ListItemCode.KbyS_390, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_400 matches Spectral_400 but is a separate key with its own builder.
            dictionary.Add(ListItemCode.KbyS_400, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_410 is entry 6. Warning 0.8 sits 0.2 below Upper 1.0.
            dictionary.Add(ListItemCode.KbyS_410, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_420 keeps both bounds disabled and Target 0.0 enabled.
            dictionary.Add(ListItemCode.KbyS_420, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_430 is entry 8 of 39.
            dictionary.Add(ListItemCode.KbyS_430, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_440 continues the 10-step sequence; any gap would leave that code without an
            // entry.
            dictionary.Add(ListItemCode.KbyS_440, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_450 is entry 10: (450 - 360) / 10 + 1 = 10.
            dictionary.Add(ListItemCode.KbyS_450, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_460 repeats the literals of every other KbyS entry.
            dictionary.Add(ListItemCode.KbyS_460, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_470 is entry 12. A value of -0.5 lies halfway to Lower.
            dictionary.Add(ListItemCode.KbyS_470, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_480 uses Upper 1.0 and Lower -1.0, a width of 2.0.
            dictionary.Add(ListItemCode.KbyS_480, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_490 is entry 14, 25 before the end of the run.
            dictionary.Add(ListItemCode.KbyS_490, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_500 is entry 15: (500 - 360) / 10 + 1 = 15.
            dictionary.Add(ListItemCode.KbyS_500, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_510 gets its own UpperLowerToleranceBuilder instance.
            dictionary.Add(ListItemCode.KbyS_510, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_520 is entry 17, matching Spectral_520 and Absorbance_520.
            dictionary.Add(ListItemCode.KbyS_520, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_530 keeps Warning at 0.8, enabled.
            dictionary.Add(ListItemCode.KbyS_530, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_540 is entry 19 of 39.
            dictionary.Add(ListItemCode.KbyS_540, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_550 is entry 20, the middle of the run.
            dictionary.Add(ListItemCode.KbyS_550, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_560 repeats ±1.0. A value of 1.5 sits 0.5 above Upper.
            dictionary.Add(ListItemCode.KbyS_560, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_570 is entry 22: (570 - 360) / 10 + 1 = 22.
            dictionary.Add(ListItemCode.KbyS_570, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_580 continues with the same four items.
            dictionary.Add(ListItemCode.KbyS_580, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_590 is entry 24, fifteen before KbyS_740.
            dictionary.Add(ListItemCode.KbyS_590, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_600 is entry 25: (600 - 360) / 10 + 1 = 25.
            dictionary.Add(ListItemCode.KbyS_600, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_610 keeps Target 0.0 between the two disabled bounds.
            dictionary.Add(ListItemCode.KbyS_610, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_620 is entry 27 of 39.
            dictionary.Add(ListItemCode.KbyS_620, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_630 uses the same literals as Spectral_630.
            dictionary.Add(ListItemCode.KbyS_630, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_640 is entry 29, ten before the end.
            dictionary.Add(ListItemCode.KbyS_640, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_650 is entry 30: (650 - 360) / 10 + 1 = 30.
            dictionary.Add(ListItemCode.KbyS_650, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_660 repeats the band from -1.0 to 1.0.
            dictionary.Add(ListItemCode.KbyS_660, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_670 is entry 32. A value of 0.8 equals Warning and sits 0.2 inside Upper.
            dictionary.Add(ListItemCode.KbyS_670, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_680 keeps both bounds off, as in every KbyS entry.
            dictionary.Add(ListItemCode.KbyS_680, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_690 is entry 34, five before the last.
            dictionary.Add(ListItemCode.KbyS_690, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_700 is entry 35: (700 - 360) / 10 + 1 = 35.
            dictionary.Add(ListItemCode.KbyS_700, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_710 continues the run unchanged.
            dictionary.Add(ListItemCode.KbyS_710, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_720 is entry 37, two before the end.
            dictionary.Add(ListItemCode.KbyS_720, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_730 is entry 38, the last but one.
            dictionary.Add(ListItemCode.KbyS_730, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KbyS_740 ends the KbyS run at entry 39. The Absorbance run starts next with the same
            // suffixes.
            dictionary.Add(ListItemCode.KbyS_740, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Point_900 through Point_938 take the same ±1.0 around 0.0, again 39 entries.
            dictionary.Add(ListItemCode.Absorbance_360, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_370 is entry 2 of the third 39-entry run.
            dictionary.Add(ListItemCode.Absorbance_370, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_380 repeats the ±1.0 band around 0.0.
            dictionary.Add(ListItemCode.Absorbance_380, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_390 is entry 4: (390 - 360) / 10 + 1 = 4.
            dictionary.Add(ListItemCode.Absorbance_390, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_400 matches Spectral_400 and KbyS_400 as a separate key.
            dictionary.Add(ListItemCode.Absorbance_400, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_410 is entry 6. Warning 0.8 is 80 percent of Upper.
            dictionary.Add(ListItemCode.Absorbance_410, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_420 keeps Target 0.0 enabled and both bounds off.
            dictionary.Add(ListItemCode.Absorbance_420, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_430 is entry 8 of 39.
            dictionary.Add(ListItemCode.Absorbance_430, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_440 uses Upper 1.0 and Lower -1.0.
            dictionary.Add(ListItemCode.Absorbance_440, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_450 is entry 10: (450 - 360) / 10 + 1 = 10.
            dictionary.Add(ListItemCode.Absorbance_450, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_460 repeats the literals of the run.
            dictionary.Add(ListItemCode.Absorbance_460, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_470 is entry 12. A value of -1.0 sits exactly on Lower.
            dictionary.Add(ListItemCode.Absorbance_470, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_480 gets its own builder instance.
            dictionary.Add(ListItemCode.Absorbance_480, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_490 is entry 14, 25 before the end.
            dictionary.Add(ListItemCode.Absorbance_490, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_500 is entry 15: (500 - 360) / 10 + 1 = 15.
            dictionary.Add(ListItemCode.Absorbance_500, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_510 continues the 10-step sequence.
            dictionary.Add(ListItemCode.Absorbance_510, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_520 is entry 17 of 39.
            dictionary.Add(ListItemCode.Absorbance_520, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_530 keeps the band 2.0 wide.
            dictionary.Add(ListItemCode.Absorbance_530, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_540 is entry 19.
            dictionary.Add(ListItemCode.Absorbance_540, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_550 is entry 20, the middle of the run.
            dictionary.Add(ListItemCode.Absorbance_550, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_560 repeats ±1.0. A value of 0.3 is 0.7 inside Upper.
            dictionary.Add(ListItemCode.Absorbance_560, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_570 is entry 22: (570 - 360) / 10 + 1 = 22.
            dictionary.Add(ListItemCode.Absorbance_570, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_580 keeps Warning enabled at 0.8.
            dictionary.Add(ListItemCode.Absorbance_580, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_590 is entry 24, fifteen before the last.
            dictionary.Add(ListItemCode.Absorbance_590, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_600 is entry 25: (600 - 360) / 10 + 1 = 25.
            dictionary.Add(ListItemCode.Absorbance_600, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_610 matches its Spectral and KbyS counterparts.
            dictionary.Add(ListItemCode.Absorbance_610, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_620 is entry 27 of 39.
            dictionary.Add(ListItemCode.Absorbance_620, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_630 repeats the four literals.
            dictionary.Add(ListItemCode.Absorbance_630, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_640 is entry 29, ten before the end.
            dictionary.Add(ListItemCode.Absorbance_640, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_650 is entry 30: (650 - 360) / 10 + 1 = 30.
            dictionary.Add(ListItemCode.Absorbance_650, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_660 keeps both bounds disabled.
            dictionary.Add(ListItemCode.Absorbance_660, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_670 is entry 32. A value of -0.2 is 0.8 inside Lower.
            dictionary.Add(ListItemCode.Absorbance_670, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_680 continues the run unchanged.
            dictionary.Add(ListItemCode.Absorbance_680, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_690 is entry 34, five before the last.
            dictionary.Add(ListItemCode.Absorbance_690, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_700 is entry 35: (700 - 360) / 10 + 1 = 35.
            dictionary.Add(ListItemCode.Absorbance_700, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_710 repeats ±1.0 around 0.0.
            dictionary.Add(ListItemCode.Absorbance_710, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_720 is entry 37, two before the end.
            dictionary.Add(ListItemCode.Absorbance_720, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_730 is entry 38, the last but one.
            dictionary.Add(ListItemCode.Absorbance_730, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Absorbance_740 ends the third run. The three runs add 117 entries in all, 39 each.
            dictionary.Add(ListItemCode.Absorbance_740, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // This is the only ellipse entry. AxisLength is assigned the result of
            // ToleranceEllipseItem.Disabled() through the property setter, unlike the nested
            // initializers elsewhere. The item returned by that call replaces whatever the
            // builder's constructor put there. No Warning or Target is set on this entry.
            dictionary.Add(ListItemCode.Ellipse, new EllipseToleranceBuilder()
            {
                AxisLength = ToleranceEllipseItem.Disabled()
            });
            // Viewing_Angle_1 through Viewing_Angle_8 use the same ±1.0 around 0.0 as the Angle
            // entries.
            dictionary.Add(ListItemCode.Viewing_Angle_1, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Viewing_Angle_2 follows Viewing_Angle_1 with Upper 1.0 and Lower -1.0, both
            // disabled.
            dictionary.Add(ListItemCode.Viewing_Angle_2, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Viewing_Angle_3 repeats the band 2.0 wide around 0.0.
            dictionary.Add(ListItemCode.Viewing_Angle_3, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Viewing_Angle_4 keeps Warning 0.8 enabled, 0.2 below Upper.
            dictionary.Add(ListItemCode.Viewing_Angle_4, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Viewing_Angle_5 is a separate key with its own builder.
            dictionary.Add(ListItemCode.Viewing_Angle_5, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Viewing_Angle_6 uses the same four literals as its neighbours.
            dictionary.Add(ListItemCode.Viewing_Angle_6, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Viewing_Angle_7 repeats ±1.0. A value of 1.1 lies 0.1 past Upper.
            dictionary.Add(ListItemCode.Viewing_Angle_7, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // Viewing_Angle_8 ends the eight viewing-angle entries, numbered 1 to 8 with no gaps.
            dictionary.Add(ListItemCode.Viewing_Angle_8, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 1.0, Enabled = false },
                Lower = { Value = -1.0, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // BG_Contrast_CIE_L, KU_Contrast_CIE_L and OD_Contrast_CIE_L return to the ±0.8
            // defaults of the BG, KU and OD items at the top, even though they are added after the
            // ±1.0 and ±2.0 blocks.
            dictionary.Add(ListItemCode.BG_Contrast_CIE_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // KU_Contrast_CIE_L takes ±0.8, matching KU_Contrast and KU_Contrast_LE, though each
            // key is written separately.
            dictionary.Add(ListItemCode.KU_Contrast_CIE_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });
            // OD_Contrast_CIE_L is the last Add call, and the dictionary is published right after
            // it.
            dictionary.Add(ListItemCode.OD_Contrast_CIE_L, new UpperLowerToleranceBuilder()
            {
                Upper = { Value = 0.8, Enabled = false },
                Lower = { Value = -0.8, Enabled = false },
                Warning = { Value = 0.8, Enabled = true },
                Target = { Value = 0.0, Enabled = true }
            });

            // The finished dictionary is published in one reference assignment. Code reading
            // _initialToleranceForItem therefore sees either the previous table or the complete
            // new one, never a table with only some items added.
            _initialToleranceForItem = dictionary;
        }
    }
}
