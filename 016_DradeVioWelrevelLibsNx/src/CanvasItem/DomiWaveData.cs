/*
 * Stores two fixed tables of coordinate rows keyed by wavelength, one per observer setting. From
 * them it returns a whole table, a wavelength slice of one, or only the rows that carry a label
 * alignment. Each public method first branches on the ObserverEnum value to pick the Deg2 or the
 * Deg10 table; any other value falls through to the project's assert helper and then a null
 * return. The tables are static readonly fields, initialized before the class is first used, and
 * the methods only read them, so no setup or call order is needed. The range lookup relies on each
 * table staying in ascending, gap-free wavelength order.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{ using DradeVio.Welrevel.Libs.Infrastructure; using DradeVio.Welrevel.Libs.Core; using System.Linq;
    /// <summary>
    /// DominantWavelengthBoundLine的data
    /// </summary>
    public class DomiWaveData
    {
        /*描画ポイント、描画方向時計回りの場合、いちた配列の座標で表します。
           単位：cie1931(2°)観察定数」
        */
        #region Initialize

        /// <summary>
        /// 外周線分の座標値ArrayをGetする
        /// </summary>
        /// <param name="observer"></param>
        /// <returns></returns>
        public static BoundData[] GetBoundDataArray(ObserverEnum observer)
        {
            // Returns the field's array itself rather than building a new one, so repeated calls
            // for the same observer yield the same instance that the range and label lookups also
            // read from. The readonly modifier only stops the field from being pointed at another
            // array; it does not stop its elements from being replaced. Deg2 is tested first and
            // Deg10 second. The two tests cannot both be true, so their order has no effect on the
            // result.
            if (observer == ObserverEnum.Deg2)
            {
                //2°
                return DomiWaveData_Deg2;
            }
            else
            {
                // Reached only when the observer is not Deg2. A value that is neither Deg2 nor
                // Deg10 passes both tests without returning and drops through to the assert call
                // below.
                if (observer == ObserverEnum.Deg10)
                {
                    //10°
                    return DomiWaveData_Deg10;
                }
            }

            // Runs only for an ObserverEnum value other than Deg2 and Deg10. The condition
            // argument is the constant false, so the helper receives a failing condition every
            // time this line runs. It also receives the class name and a Japanese message saying
            // that an unsupported observer was specified. The trailing number is passed as it
            // stands.
            WelrevelAssert.Assert(false, typeof(DomiWaveData).Name, "未対応の観察者が指定されました。", 725);
            // Null is what the caller receives if the assert call returns normally, so code that
            // passes an unsupported observer must be ready for a null array rather than an empty
            // one.
            return null;
        }

        /// <summary>
        /// 引数に指定された範囲の外周線分の座標値ArrayをGetする
        /// </summary>
        /// <param name="observer">観察者プロパティ</param>
        /// <param name="startWavelength">波長の範囲下限値</param>
        /// <param name="endWavelength">波長の範囲上限値</param>
        /// <returns></returns>
        public static BoundData[] GetBoundDataArrayByRange(ObserverEnum observer, double startWavelength, double endWavelength)
        {
            // Finds where startWavelength and endWavelength sit in the chosen table by exact
            // equality on Frequency. It then sorts the table by Frequency, skips startIndex rows
            // and keeps step rows, so the slice starts at the start wavelength and stops just
            // before the end wavelength. count holds the position of the row being examined.
            // Example with Deg2, start 450 and end 460: 450 is at position 70 and 460 at position
            // 80, so startIndex is 70, step is 10, and the result holds the ten rows 450 through
            // 459, built into a new array by ToArray.
            int count = 0;
            // Stays 0 when no row equals startWavelength. A start value missing from the table,
            // such as 450.5 or anything below 380 or above 700, therefore makes the slice begin at
            // the first row, 380, and still run for step rows.
            int startIndex = 0;
            // Stays 0 when no row equals endWavelength, and Take(0) then yields an empty array.
            // The same happens when start and end are equal: on that row the start test sets
            // startIndex first, and the end test then computes count minus startIndex as 0.
            int step = 0;

            // The Deg2 and Deg10 branches apply the same search to different tables. This scan
            // does not stop at the end match, so a start match found later in the table still
            // updates startIndex. This only changes the outcome when the end wavelength lies
            // before the start wavelength.
            if (observer == ObserverEnum.Deg2)
            {
                // 2°
                foreach (var item in DomiWaveData_Deg2)
                {
                    // Exact double comparison, so only a value equal to a table key matches. The
                    // keys are whole numbers, so a fractional wavelength never matches and
                    // startIndex keeps its default.
                    if (item.Frequency == startWavelength)
                    {
                        // Records the scan position of the start row. The rows are already in
                        // ascending wavelength order, so this position equals the same row's
                        // position in the sorted sequence that Skip counts over. Reordering the
                        // table rows would break that match.
                        startIndex = count;
                    }

                    // Tested on every row, whether or not a start match has been seen yet. If the
                    // end row comes before the start row, step is measured from the default
                    // startIndex of 0 at that moment.
                    if (item.Frequency == endWavelength)
                    {
                        // Number of rows from the start row up to, but not including, the end row.
                        // Example: start 380 and end 700 give positions 0 and 320, so step is 320
                        // and the slice holds 380 through 699, leaving out the 700 row.
                        step = count - startIndex;
                    }

                    // Incremented after both tests, so the first row, 380, is at position 0 and
                    // wavelength w sits at position w minus 380. For example, 620 is at position
                    // 240.
                    count++;
                }

                // 通常波長順でソートし、範囲指示の座標値を取る
                return DomiWaveData_Deg2.OrderBy(data => data.Frequency).Skip(startIndex).Take(step).ToArray();
            }
            else
            {
                // Same search as the 2° branch, run on the 10° table. Its keys sit at the same
                // positions (380 at 0 through 700 at 320), so a given wavelength pair yields the
                // same startIndex and step in both branches, unless the end comes before the start
                // (see the break below).
                if (observer == ObserverEnum.Deg10)
                {
                    // 10°
                    foreach (var item in DomiWaveData_Deg10)
                    {
                        // Same exact-equality test as the 2° branch. A start value not found in
                        // the table leaves startIndex at 0, so the slice begins at 380.
                        if (item.Frequency == startWavelength)
                        {
                            // The keys in this table are unique, so at most one row sets
                            // startIndex during the scan.
                            startIndex = count;
                        }

                        // Once the end row is reached the loop stops, so any start match that
                        // would come later in the table is never recorded.
                        if (item.Frequency == endWavelength)
                        {
                            // Example: start 600 and end 620 are at positions 220 and 240, so step
                            // is 20 and the slice holds 600 through 619.
                            step = count - startIndex;
                            // Leaving the loop here skips the rest of the table. With start 500
                            // and end 450, the scan meets 450 first at position 70 while
                            // startIndex is still 0, so step is 70 and the result is rows 380
                            // through 449. The 2° branch keeps scanning instead, sets startIndex
                            // to 120, and returns rows 500 through 569.
                            break;
                        }

                        // Skipped for the end row because of the break. count is not read after
                        // the loop, so the missing increment has no effect on the slice.
                        count++;
                    }

                    // 通常波長順でソートし、範囲指示の座標値を取る
                    return DomiWaveData_Deg10.OrderBy(data => data.Frequency).Skip(startIndex).Take(step).ToArray();
                }
            }

            // Same fallback as the whole-table lookup for an observer that is neither Deg2 nor
            // Deg10, with its own trailing number passed to the helper.
            WelrevelAssert.Assert(false, typeof(DomiWaveData).Name, "未対応の観察者が指定されました。", 771);
            // A null result here differs from the empty array returned when the end wavelength is
            // not found or equals the start. Callers can therefore tell an unsupported observer
            // apart from an empty range.
            return null;
        }

        /// <summary>
        /// ラベルポイントの座標値Arrayをgetする
        /// </summary>
        /// <param name="observer"></param>
        /// <returns></returns>
        public static BoundData[] GetLabelDataArray(ObserverEnum observer)
        {
            // Keeps, in table order, the rows whose Alignment is anything but None, and returns
            // them as a new array. In both tables an alignment argument is written only on the
            // rows for 380, every tenth wavelength from 450 to 620, and 650. When the shorter
            // constructor leaves Alignment at None, the result is those 20 rows, from 380 to 650.
            if (observer == ObserverEnum.Deg2)
            {
                // The 2° table gives LeftBottom at 380, 450, 490, 520 through 620 and 650;
                // RightTop at 460, 470 and 480; LeftBaseline at 500; and LeftTop at 510. Each
                // returned row keeps its own alignment value alongside its coordinates.
                return DomiWaveData_Deg2.Where(data => data.Alignment != BoundData.LabelAlignment.None).ToArray();
            }
            else
            {
                // Entered only for observers other than Deg2. Any value besides Deg10 falls
                // through to the assert call below.
                if (observer == ObserverEnum.Deg10)
                {
                    // The 10° table carries the same alignment values on the same wavelengths as
                    // the 2° table, so both observers return labels at identical wavelengths, each
                    // with its own table's coordinates.
                    return DomiWaveData_Deg10.Where(data => data.Alignment != BoundData.LabelAlignment.None).ToArray();
                }
            }

            // Same fallback as the other two lookups for an observer that is neither Deg2 nor
            // Deg10, with its own trailing number.
            WelrevelAssert.Assert(false, typeof(DomiWaveData).Name, "未対応の観察者が指定されました。", 791);
            // Null here rather than an empty array, as in the other two lookups, so callers must
            // check for null before filtering or iterating over the labels.
            return null;
        }

        /// <summary>
        /// Each row gives a whole-number wavelength, two coordinate values and, on some rows, a
        /// label alignment. The wavelengths rise from 380 to 700 in steps of 1 with no gaps or
        /// repeats, 321 rows in all. The range lookup turns scan positions into Skip counts on the
        /// sorted sequence, so inserting, removing or reordering rows shifts every later position.
        /// The rows for 699 and 700 carry identical coordinates.
        /// </summary>
        private static readonly BoundData[] DomiWaveData_Deg2 = new BoundData[]
        {
            new BoundData(380,	0.17411,  0.00496,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(381,	0.17409,  0.00496 ),
            new BoundData(382,	0.17407,  0.00497 ),
            new BoundData(383,	0.17406,  0.00498 ),
            new BoundData(384,	0.17404,  0.00499 ),
            new BoundData(385,	0.17401,  0.00498 ),
            new BoundData(386,	0.17397,  0.00496 ),
            new BoundData(387,	0.17393,  0.00494 ),
            new BoundData(388,	0.17389,  0.00493 ),
            new BoundData(389,	0.17385,  0.00492 ),
            new BoundData(390,	0.1738,   0.00492 ),
            new BoundData(391,	0.17375,  0.00492 ),
            new BoundData(392,	0.17371,  0.00494 ),
            new BoundData(393,	0.17366,  0.00494 ),
            new BoundData(394,	0.17361,  0.00494 ),
            new BoundData(395,	0.17356,  0.00492 ),
            new BoundData(396,	0.17351,  0.0049  ),
            new BoundData(397,	0.17347,  0.00486 ),
            new BoundData(398,	0.17342,  0.00484 ),
            new BoundData(399,	0.17338,  0.00481 ),
            new BoundData(400,	0.17334,  0.0048  ),
            new BoundData(401,	0.17329,  0.00479 ),
            new BoundData(402,	0.17324,  0.00478 ),
            new BoundData(403,	0.17317,  0.00478 ),
            new BoundData(404,	0.1731,   0.00477 ),
            new BoundData(405,	0.17302,  0.00478 ),
            new BoundData(406,	0.17293,  0.00478 ),
            new BoundData(407,	0.17284,  0.00479 ),
            new BoundData(408,	0.17275,  0.0048  ),
            new BoundData(409,	0.17266,  0.0048  ),
            new BoundData(410,	0.17258,  0.0048  ),
            new BoundData(411,	0.17249,  0.0048  ),
            new BoundData(412,	0.1724,   0.0048  ),
            new BoundData(413,	0.1723,   0.0048  ),
            new BoundData(414,	0.17219,  0.00481 ),
            new BoundData(415,	0.17209,  0.00483 ),
            new BoundData(416,	0.17198,  0.00486 ),
            new BoundData(417,	0.17187,  0.00489 ),
            new BoundData(418,	0.17174,  0.00494 ),
            new BoundData(419,	0.17159,  0.00501 ),
            new BoundData(420,	0.17141,  0.0051  ),
            new BoundData(421,	0.17121,  0.00521 ),
            new BoundData(422,	0.17099,  0.00533 ),
            new BoundData(423,	0.17077,  0.00547 ),
            new BoundData(424,	0.17054,  0.00562 ),
            new BoundData(425,	0.1703,   0.00579 ),
            new BoundData(426,	0.17005,  0.00597 ),
            new BoundData(427,	0.16979,  0.00618 ),
            new BoundData(428,	0.1695,   0.0064  ),
            new BoundData(429,	0.1692,   0.00664 ),
            new BoundData(430,	0.16888,  0.0069  ),
            new BoundData(431,	0.16852,  0.00718 ),
            new BoundData(432,	0.16815,  0.00749 ),
            new BoundData(433,	0.16775,  0.00782 ),
            new BoundData(434,	0.16733,  0.00818 ),
            new BoundData(435,	0.1669,   0.00856 ),
            new BoundData(436,	0.16645,  0.00896 ),
            new BoundData(437,	0.16598,  0.0094  ),
            new BoundData(438,	0.16548,  0.00986 ),
            new BoundData(439,	0.16496,  0.01035 ),
            new BoundData(440,	0.16441,  0.01086 ),
            new BoundData(441,	0.16383,  0.01138 ),
            new BoundData(442,	0.16321,  0.01194 ),
            new BoundData(443,	0.16255,  0.01252 ),
            new BoundData(444,	0.16185,  0.01314 ),
            new BoundData(445,	0.1611,   0.01379 ),
            new BoundData(446,	0.16031,  0.01449 ),
            new BoundData(447,	0.15947,  0.01523 ),
            new BoundData(448,	0.15857,  0.01602 ),
            new BoundData(449,	0.15763,  0.01684 ),
            new BoundData(450,	0.15664,  0.0177 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(451,	0.15561,  0.01861 ),
            new BoundData(452,	0.15452,  0.01956 ),
            new BoundData(453,	0.1534,   0.02055 ),
            new BoundData(454,	0.15222,  0.02161 ),
            new BoundData(455,	0.15099,  0.02274 ),
            new BoundData(456,	0.14969,  0.02395 ),
            new BoundData(457,	0.14834,  0.02525 ),
            new BoundData(458,	0.14693,  0.02664 ),
            new BoundData(459,	0.14547,  0.02812 ),
            new BoundData(460,	0.14396,  0.0297 ,  BoundData.LabelAlignment.RightTop),
            new BoundData(461,	0.14241,  0.03139 ),
            new BoundData(462,	0.1408,   0.03321 ),
            new BoundData(463,	0.13912,  0.0352  ),
            new BoundData(464,	0.13736,  0.0374  ),
            new BoundData(465,	0.1355,   0.03988 ),
            new BoundData(466,	0.13351,  0.04269 ),
            new BoundData(467,	0.13137,  0.04588 ),
            new BoundData(468,	0.12909,  0.04945 ),
            new BoundData(469,	0.12666,  0.05343 ),
            new BoundData(470,	0.12412,  0.0578  ,  BoundData.LabelAlignment.RightTop),
            new BoundData(471,	0.12147,  0.06259 ),
            new BoundData(472,	0.1187,   0.06783 ),
            new BoundData(473,	0.11581,  0.07358 ),
            new BoundData(474,	0.11278,  0.0799  ),
            new BoundData(475,	0.10959,  0.08684 ),
            new BoundData(476,	0.10626,  0.09449 ),
            new BoundData(477,	0.10278,  0.10286 ),
            new BoundData(478,	0.09913,  0.11201 ),
            new BoundData(479,	0.0953,   0.12194 ),
            new BoundData(480,	0.09129,  0.1327 ,  BoundData.LabelAlignment.RightTop),
            new BoundData(481,	0.08708,  0.14432 ),
            new BoundData(482,	0.08268,  0.15687 ),
            new BoundData(483,	0.07812,  0.17042 ),
            new BoundData(484,	0.07344,  0.18503 ),
            new BoundData(485,	0.06871,  0.20072 ),
            new BoundData(486,	0.06399,  0.21747 ),
            new BoundData(487,	0.05932,  0.23525 ),
            new BoundData(488,	0.05467,  0.2541  ),
            new BoundData(489,	0.05003,  0.274   ),
            new BoundData(490,	0.04539,  0.29498 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(491,	0.04076,  0.31698 ),
            new BoundData(492,	0.0362,   0.3399  ),
            new BoundData(493,	0.03176,  0.3636  ),
            new BoundData(494,	0.02749,  0.38792 ),
            new BoundData(495,	0.02346,  0.4127  ),
            new BoundData(496,	0.0197,   0.43776 ),
            new BoundData(497,	0.01627,  0.46295 ),
            new BoundData(498,	0.01318,  0.48821 ),
            new BoundData(499,	0.01048,  0.5134  ),
            new BoundData(500,	0.00817,  0.53842 ,  BoundData.LabelAlignment.LeftBaseline),
            new BoundData(501,	0.00628,  0.56307 ),
            new BoundData(502,	0.00488,  0.58712 ),
            new BoundData(503,	0.00398,  0.61045 ),
            new BoundData(504,	0.00364,  0.63301 ),
            new BoundData(505,	0.00386,  0.65482 ),
            new BoundData(506,	0.00465,  0.6759  ),
            new BoundData(507,	0.00601,  0.69612 ),
            new BoundData(508,	0.00799,  0.71534 ),
            new BoundData(509,	0.0106,   0.73341 ),
            new BoundData(510,	0.01387,  0.75019 ,  BoundData.LabelAlignment.LeftTop),
            new BoundData(511,	0.01777,  0.76561 ),
            new BoundData(512,	0.02224,  0.77963 ),
            new BoundData(513,	0.02727,  0.7921  ),
            new BoundData(514,	0.03282,  0.80293 ),
            new BoundData(515,	0.03885,  0.81202 ),
            new BoundData(516,	0.04533,  0.81939 ),
            new BoundData(517,	0.05218,  0.82516 ),
            new BoundData(518,	0.05933,  0.82943 ),
            new BoundData(519,	0.06672,  0.83227 ),
            new BoundData(520,	0.0743,   0.8338  ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(521,	0.08205,  0.83409 ),
            new BoundData(522,	0.08994,  0.83329 ),
            new BoundData(523,	0.09794,  0.83159 ),
            new BoundData(524,	0.10602,  0.82918 ),
            new BoundData(525,	0.11416,  0.82621 ),
            new BoundData(526,	0.12235,  0.82277 ),
            new BoundData(527,	0.13055,  0.81893 ),
            new BoundData(528,	0.1387,   0.81477 ),
            new BoundData(529,	0.14677,  0.81039 ),
            new BoundData(530,	0.15472,  0.80586 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(531,	0.16254,  0.80124 ),
            new BoundData(532,	0.17024,  0.79652 ),
            new BoundData(533,	0.17785,  0.79169 ),
            new BoundData(534,	0.18539,  0.78673 ),
            new BoundData(535,	0.19288,  0.78163 ),
            new BoundData(536,	0.20031,  0.7764  ),
            new BoundData(537,	0.20769,  0.77105 ),
            new BoundData(538,	0.21503,  0.7656  ),
            new BoundData(539,	0.22234,  0.76002 ),
            new BoundData(540,	0.22962,  0.75433 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(541,	0.23688,  0.74852 ),
            new BoundData(542,	0.24413,  0.74261 ),
            new BoundData(543,	0.25136,  0.73661 ),
            new BoundData(544,	0.25858,  0.73051 ),
            new BoundData(545,	0.26578,  0.72432 ),
            new BoundData(546,	0.27296,  0.71806 ),
            new BoundData(547,	0.28013,  0.71172 ),
            new BoundData(548,	0.28729,  0.70532 ),
            new BoundData(549,	0.29445,  0.69884 ),
            new BoundData(550,	0.3016,   0.69231 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(551,	0.30876,  0.68571 ),
            new BoundData(552,	0.31591,  0.67906 ),
            new BoundData(553,	0.32307,  0.67237 ),
            new BoundData(554,	0.33022,  0.66563 ),
            new BoundData(555,	0.33736,  0.65885 ),
            new BoundData(556,	0.34451,  0.65203 ),
            new BoundData(557,	0.35166,  0.64517 ),
            new BoundData(558,	0.35881,  0.63829 ),
            new BoundData(559,	0.36596,  0.63138 ),
            new BoundData(560,	0.3731,   0.62445 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(561,	0.38024,  0.6175  ),
            new BoundData(562,	0.38738,  0.61054 ),
            new BoundData(563,	0.39451,  0.60357 ),
            new BoundData(564,	0.40163,  0.59659 ),
            new BoundData(565,	0.40874,  0.58961 ),
            new BoundData(566,	0.41584,  0.58262 ),
            new BoundData(567,	0.42292,  0.57563 ),
            new BoundData(568,	0.42999,  0.56865 ),
            new BoundData(569,	0.43704,  0.56168 ),
            new BoundData(570,	0.44406,  0.55471 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(571,	0.45106,  0.54777 ),
            new BoundData(572,	0.45804,  0.54084 ),
            new BoundData(573,	0.46499,  0.53393 ),
            new BoundData(574,	0.4719,   0.52705 ),
            new BoundData(575,	0.47877,  0.5202  ),
            new BoundData(576,	0.48561,  0.51339 ),
            new BoundData(577,	0.4924,   0.50661 ),
            new BoundData(578,	0.49915,  0.49989 ),
            new BoundData(579,	0.50585,  0.49321 ),
            new BoundData(580,	0.51249,  0.48659 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(581,	0.51907,  0.48003 ),
            new BoundData(582,	0.5256,   0.47353 ),
            new BoundData(583,	0.53207,  0.46709 ),
            new BoundData(584,	0.53846,  0.46073 ),
            new BoundData(585,	0.54479,  0.45443 ),
            new BoundData(586,	0.55103,  0.44822 ),
            new BoundData(587,	0.55719,  0.4421  ),
            new BoundData(588,	0.56327,  0.43606 ),
            new BoundData(589,	0.56926,  0.4301  ),
            new BoundData(590,	0.57515,  0.42423 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(591,	0.58095,  0.41845 ),
            new BoundData(592,	0.58665,  0.41276 ),
            new BoundData(593,	0.59222,  0.40719 ),
            new BoundData(594,	0.59766,  0.40176 ),
            new BoundData(595,	0.60293,  0.3965  ),
            new BoundData(596,	0.60804,  0.39141 ),
            new BoundData(597,	0.61298,  0.38649 ),
            new BoundData(598,	0.61778,  0.38171 ),
            new BoundData(599,	0.62246,  0.37705 ),
            new BoundData(600,	0.62704,  0.37249 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(601,	0.63152,  0.36803 ),
            new BoundData(602,	0.6359,   0.36367 ),
            new BoundData(603,	0.64016,  0.35943 ),
            new BoundData(604,	0.64427,  0.35533 ),
            new BoundData(605,	0.64823,  0.35139 ),
            new BoundData(606,	0.65203,  0.34763 ),
            new BoundData(607,	0.65567,  0.34402 ),
            new BoundData(608,	0.65917,  0.34055 ),
            new BoundData(609,	0.66253,  0.33722 ),
            new BoundData(610,	0.66576,  0.33401 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(611,	0.66887,  0.33092 ),
            new BoundData(612,	0.67186,  0.32795 ),
            new BoundData(613,	0.67472,  0.3251  ),
            new BoundData(614,	0.67746,  0.32236 ),
            new BoundData(615,	0.68008,  0.31975 ),
            new BoundData(616,	0.68258,  0.31725 ),
            new BoundData(617,	0.68497,  0.31486 ),
            new BoundData(618,	0.68725,  0.31259 ),
            new BoundData(619,	0.68943,  0.31041 ),
            new BoundData(620,	0.6915,   0.30834 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(621,	0.69349,  0.30637 ),
            new BoundData(622,	0.69539,  0.30448 ),
            new BoundData(623,	0.69721,  0.30268 ),
            new BoundData(624,	0.69894,  0.30095 ),
            new BoundData(625,	0.70061,  0.2993  ),
            new BoundData(626,	0.70219,  0.29772 ),
            new BoundData(627,	0.70371,  0.29622 ),
            new BoundData(628,	0.70516,  0.29477 ),
            new BoundData(629,	0.70656,  0.29338 ),
            new BoundData(630,	0.70792,  0.29203 ),
            new BoundData(631,	0.70923,  0.29072 ),
            new BoundData(632,	0.7105,   0.28945 ),
            new BoundData(633,	0.71172,  0.28823 ),
            new BoundData(634,	0.7129,   0.28706 ),
            new BoundData(635,	0.71403,  0.28593 ),
            new BoundData(636,	0.71512,  0.28485 ),
            new BoundData(637,	0.71616,  0.2838  ),
            new BoundData(638,	0.71716,  0.28281 ),
            new BoundData(639,	0.71812,  0.28185 ),
            new BoundData(640,	0.71903,  0.28093 ),
            new BoundData(641,	0.71991,  0.28006 ),
            new BoundData(642,	0.72075,  0.27922 ),
            new BoundData(643,	0.72155,  0.27842 ),
            new BoundData(644,	0.72231,  0.27766 ),
            new BoundData(645,	0.72303,  0.27695 ),
            new BoundData(646,	0.7237,   0.27628 ),
            new BoundData(647,	0.72433,  0.27566 ),
            new BoundData(648,	0.72491,  0.27508 ),
            new BoundData(649,	0.72547,  0.27453 ),
            new BoundData(650,	0.72599,  0.27401 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(651,	0.72649,  0.27351 ),
            new BoundData(652,	0.72697,  0.27303 ),
            new BoundData(653,	0.72743,  0.27257 ),
            new BoundData(654,	0.72786,  0.27214 ),
            new BoundData(655,	0.72827,  0.27173 ),
            new BoundData(656,	0.72866,  0.27134 ),
            new BoundData(657,	0.72902,  0.27098 ),
            new BoundData(658,	0.72936,  0.27064 ),
            new BoundData(659,	0.72968,  0.27032 ),
            new BoundData(660,	0.72997,  0.27003 ),
            new BoundData(661,	0.73023,  0.26977 ),
            new BoundData(662,	0.73047,  0.26953 ),
            new BoundData(663,	0.73069,  0.26931 ),
            new BoundData(664,	0.7309,   0.2691  ),
            new BoundData(665,	0.73109,  0.26891 ),
            new BoundData(666,	0.73128,  0.26872 ),
            new BoundData(667,	0.73147,  0.26853 ),
            new BoundData(668,	0.73165,  0.26835 ),
            new BoundData(669,	0.73183,  0.26817 ),
            new BoundData(670,	0.73199,  0.26801 ),
            new BoundData(671,	0.73215,  0.26785 ),
            new BoundData(672,	0.7323,   0.2677  ),
            new BoundData(673,	0.73244,  0.26756 ),
            new BoundData(674,	0.73258,  0.26742 ),
            new BoundData(675,	0.73272,  0.26728 ),
            new BoundData(676,	0.73286,  0.26714 ),
            new BoundData(677,	0.733  ,  0.267   ),
            new BoundData(678,	0.73314,  0.26686 ),
            new BoundData(679,	0.73328,  0.26672 ),
            new BoundData(680,	0.73342,  0.26658 ),
            new BoundData(681,	0.73355,  0.26645 ),
            new BoundData(682,	0.73368,  0.26632 ),
            new BoundData(683,	0.73381,  0.26619 ),
            new BoundData(684,	0.73394,  0.26606 ),
            new BoundData(685,	0.73405,  0.26595 ),
            new BoundData(686,	0.73414,  0.26586 ),
            new BoundData(687,	0.73422,  0.26578 ),
            new BoundData(688,	0.73429,  0.26571 ),
            new BoundData(689,	0.73434,  0.26566 ),
            new BoundData(690,	0.73439,  0.26561 ),
            new BoundData(691,	0.73444,  0.26556 ),
            new BoundData(692,	0.73448,  0.26552 ),
            new BoundData(693,	0.73452,  0.26548 ),
            new BoundData(694,	0.73456,  0.26544 ),
            new BoundData(695,	0.73459,  0.26541 ),
            new BoundData(696,	0.73462,  0.26538 ),
            new BoundData(697,	0.73465,  0.26535 ),
            new BoundData(698,	0.73467,  0.26533 ),
            new BoundData(699,	0.73469,  0.26531 ),
            new BoundData(700,	0.73469,  0.26531 )
        };

        /// <summary>
        /// Laid out like the 2° table: the same 321 rows from 380 to 700 in steps of 1, with label
        /// alignments on the same wavelengths. A given wavelength therefore sits at the same
        /// position in both arrays, and one set of position rules serves both branches of the range
        /// lookup. Only the coordinate values differ, so edits that add or drop rows must be made
        /// in both tables to keep that correspondence.
        /// </summary>
        private static readonly BoundData[] DomiWaveData_Deg10 = new BoundData[]
        {
            new BoundData(380,	0.18133,	0.01969 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(381,	0.18125,	0.01966 ),
            new BoundData(382,	0.18117,	0.01963 ),
            new BoundData(383,	0.18109,	0.0196  ),
            new BoundData(384,	0.181  ,	0.01957 ),
            new BoundData(385,	0.18091,	0.01954 ),
            new BoundData(386,	0.1808 ,	0.01951 ),
            new BoundData(387,	0.1807 ,	0.01947 ),
            new BoundData(388,	0.18058,	0.01943 ),
            new BoundData(389,	0.18045,	0.01939 ),
            new BoundData(390,	0.18031,	0.01935 ),
            new BoundData(391,	0.18016,	0.01929 ),
            new BoundData(392,	0.18   ,	0.01924 ),
            new BoundData(393,	0.17983,	0.01918 ),
            new BoundData(394,	0.17965,	0.01911 ),
            new BoundData(395,	0.17947,	0.01904 ),
            new BoundData(396,	0.17927,	0.01897 ),
            new BoundData(397,	0.17906,	0.01891 ),
            new BoundData(398,	0.17885,	0.01884 ),
            new BoundData(399,	0.17862,	0.01877 ),
            new BoundData(400,	0.17839,	0.01871 ),
            new BoundData(401,	0.17815,	0.01865 ),
            new BoundData(402,	0.1779 ,	0.01859 ),
            new BoundData(403,	0.17765,  	0.01852 ),
            new BoundData(404,	0.17739,	0.01846 ),
            new BoundData(405,	0.17712,	0.0184  ),
            new BoundData(406,	0.17684,	0.01834 ),
            new BoundData(407,	0.17653,	0.01829 ),
            new BoundData(408,	0.17621,	0.01823 ),
            new BoundData(409,	0.17586,	0.01818 ),
            new BoundData(410,	0.17549,	0.01813 ),
            new BoundData(411,	0.17509,	0.01808 ),
            new BoundData(412,	0.17465,	0.01802 ),
            new BoundData(413,	0.1742 ,	0.01794 ),
            new BoundData(414,	0.17372,	0.01787 ),
            new BoundData(415,	0.17323,	0.01781 ),
            new BoundData(416,	0.17272,	0.01776 ),
            new BoundData(417,	0.17221,	0.01772 ),
            new BoundData(418,	0.17168,	0.01773 ),
            new BoundData(419,	0.17116,	0.01777 ),
            new BoundData(420,	0.17063,	0.01785 ),
            new BoundData(421,	0.1701 ,	0.01797 ),
            new BoundData(422,	0.16957,	0.01811 ),
            new BoundData(423,	0.16902,	0.01828 ),
            new BoundData(424,	0.16846,	0.01848 ),
            new BoundData(425,	0.1679 ,	0.01871 ),
            new BoundData(426,	0.16733,	0.01897 ),
            new BoundData(427,	0.16676,	0.01925 ),
            new BoundData(428,	0.16619,	0.01956 ),
            new BoundData(429,	0.16561,	0.01991 ),
            new BoundData(430,	0.16503,	0.02028 ),
            new BoundData(431,	0.16445,	0.02068 ),
            new BoundData(432,	0.16388,	0.0211  ),
            new BoundData(433,	0.16332,	0.02153 ),
            new BoundData(434,	0.16275,	0.02199 ),
            new BoundData(435,	0.16217,	0.02249 ),
            new BoundData(436,	0.16159,	0.02302 ),
            new BoundData(437,	0.16098,	0.02361 ),
            new BoundData(438,	0.16036,	0.02425 ),
            new BoundData(439,	0.15971,	0.02495 ),
            new BoundData(440,	0.15902,	0.02573 ),
            new BoundData(441,	0.15832,	0.02653 ),
            new BoundData(442,	0.15761,	0.02734 ),
            new BoundData(443,	0.15689,	0.02818 ),
            new BoundData(444,	0.15615,	0.02907 ),
            new BoundData(445,	0.15539,	0.03002 ),
            new BoundData(446,	0.1546 ,	0.03105 ),
            new BoundData(447,	0.15377,	0.03219 ),
            new BoundData(448,	0.1529 ,	0.03346 ),
            new BoundData(449,	0.15198,	0.03486 ),
            new BoundData(450,	0.151  ,	0.03644 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(451,	0.15001,	0.03809 ),
            new BoundData(452,	0.14903,	0.03974 ),
            new BoundData(453,	0.14804,	0.04145 ),
            new BoundData(454,	0.14702,	0.04326 ),
            new BoundData(455,	0.14594,	0.04522 ),
            new BoundData(456,	0.14479,	0.04737 ),
            new BoundData(457,	0.14353,   0.04977 ),
            new BoundData(458,	0.14215,   0.05247 ),
            new BoundData(459,	0.14062,   0.0555  ),
            new BoundData(460,	0.13892,   0.05892 ,  BoundData.LabelAlignment.RightTop),
            new BoundData(461,	0.13714,   0.0625  ),
            new BoundData(462,	0.13538,   0.06605 ),
            new BoundData(463,	0.13356,   0.06972 ),
            new BoundData(464,	0.13163,   0.07361 ),
            new BoundData(465,	0.12952,   0.07787 ),
            new BoundData(466,	0.12718,   0.08262 ),
            new BoundData(467,	0.1246 ,   0.08798 ),
            new BoundData(468,	0.12177,   0.09408 ),
            new BoundData(469,	0.11859,   0.10106 ),
            new BoundData(470,	0.11518,   0.10904 ,  BoundData.LabelAlignment.RightTop),
            new BoundData(471,	0.11171,   0.11781 ),
            new BoundData(472,	0.10804,   0.12714 ),
            new BoundData(473,	0.10413,   0.13709 ),
            new BoundData(474,	0.10001,   0.14772 ),
            new BoundData(475,	0.09573,   0.15909 ),
            new BoundData(476,	0.09131,   0.17127 ),
            new BoundData(477,	0.08678,   0.1843  ),
            new BoundData(478,	0.08216,   0.19827 ),
            new BoundData(479,	0.07748,   0.21323 ),
            new BoundData(480,	0.07278,   0.22924 ,  BoundData.LabelAlignment.RightTop),
            new BoundData(481,	0.06782,   0.24654 ),
            new BoundData(482,	0.06244,   0.26523 ),
            new BoundData(483,	0.05678,   0.2851  ),
            new BoundData(484,	0.05099,   0.30593 ),
            new BoundData(485,	0.04519,   0.32754 ),
            new BoundData(486,	0.03953,   0.34972 ),
            new BoundData(487,	0.03415,   0.37226 ),
            new BoundData(488,	0.02917,   0.39498 ),
            new BoundData(489,	0.02474,   0.41766 ),
            new BoundData(490,	0.02099,   0.44011 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(491,	0.01771,   0.46308 ),
            new BoundData(492,	0.01463,   0.4872  ),
            new BoundData(493,	0.01182,   0.51207 ),
            new BoundData(494,	0.00936,   0.53731 ),
            new BoundData(495,	0.0073 ,   0.56252 ),
            new BoundData(496,	0.00573,   0.58732 ),
            new BoundData(497,	0.0047 ,   0.61131 ),
            new BoundData(498,	0.00428,   0.63411 ),
            new BoundData(499,	0.00456,   0.65531 ),
            new BoundData(500,	0.00559,   0.67454 ,  BoundData.LabelAlignment.LeftBaseline),
            new BoundData(501,	0.00743,   0.69218 ),
            new BoundData(502,	0.01007,   0.70884 ),
            new BoundData(503,	0.01341,   0.72449 ),
            new BoundData(504,	0.01737,   0.73908 ),
            new BoundData(505,	0.02187,   0.75258 ),
            new BoundData(506,	0.02683,   0.76495 ),
            new BoundData(507,	0.03216,   0.77614 ),
            new BoundData(508,	0.03777,   0.78613 ),
            new BoundData(509,	0.0436 ,   0.79486 ),
            new BoundData(510,	0.04954,   0.8023  ,  BoundData.LabelAlignment.LeftTop),
            new BoundData(511,	0.0558 ,   0.80818 ),
            new BoundData(512,	0.06255,   0.81238 ),
            new BoundData(513,	0.06973,   0.81511 ),
            new BoundData(514,	0.07724,   0.81657 ),
            new BoundData(515,	0.08502,   0.81698 ),
            new BoundData(516,	0.093  ,   0.81652 ),
            new BoundData(517,	0.10108,   0.81541 ),
            new BoundData(518,	0.1092 ,   0.81385 ),
            new BoundData(519,	0.11728,   0.81204 ),
            new BoundData(520,	0.12524,   0.81019 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(521,	0.13322,   0.80795 ),
            new BoundData(522,	0.14138,   0.8049  ),
            new BoundData(523,	0.14965,   0.80118 ),
            new BoundData(524,	0.15802,   0.79689 ),
            new BoundData(525,	0.16641,   0.79217 ),
            new BoundData(526,	0.17478,   0.78713 ),
            new BoundData(527,	0.18307,   0.7819  ),
            new BoundData(528,	0.19126,   0.7766  ),
            new BoundData(529,	0.19926,   0.77136 ),
            new BoundData(530,	0.20706,   0.76628 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(531,	0.21464,   0.76126 ),
            new BoundData(532,	0.22207,   0.75609 ),
            new BoundData(533,	0.22936,   0.7508  ),
            new BoundData(534,	0.23655,   0.74538 ),
            new BoundData(535,	0.24364,   0.73987 ),
            new BoundData(536,	0.25067,   0.73427 ),
            new BoundData(537,	0.25766,   0.7286  ),
            new BoundData(538,	0.26463,   0.72287 ),
            new BoundData(539,	0.2716 ,   0.7171  ),
            new BoundData(540,	0.27859,   0.7113  ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(541,	0.28558,   0.70545 ),
            new BoundData(542,	0.29254,   0.69951 ),
            new BoundData(543,	0.29947,   0.69349 ),
            new BoundData(544,	0.30636,   0.68741 ),
            new BoundData(545,	0.31323,   0.68128 ),
            new BoundData(546,	0.32008,   0.6751  ),
            new BoundData(547,	0.3269 ,   0.66888 ),
            new BoundData(548,	0.33371,   0.66263 ),
            new BoundData(549,	0.34051,   0.65636 ),
            new BoundData(550,	0.3473 ,   0.65009 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(551,	0.35408,	0.64379 ),
            new BoundData(552,	0.36087,	0.63744 ),
            new BoundData(553,	0.36765,	0.63104 ),
            new BoundData(554,	0.37442,	0.62462 ),
            new BoundData(555,	0.38116,	0.61816 ),
            new BoundData(556,	0.38787,	0.61169 ),
            new BoundData(557,	0.39454,	0.60521 ),
            new BoundData(558,	0.40116,	0.59873 ),
            new BoundData(559,	0.40772,	0.59225 ),
            new BoundData(560,	0.41421,	0.58579 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(561,	0.4207 ,	0.5793  ),
            new BoundData(562,	0.42723,	0.57277 ),
            new BoundData(563,	0.43379,	0.56621 ),
            new BoundData(564,	0.44036,	0.55964 ),
            new BoundData(565,	0.44692,	0.55308 ),
            new BoundData(566,	0.45346,	0.54654 ),
            new BoundData(567,	0.45996,	0.54004 ),
            new BoundData(568,	0.4664 ,	0.5336  ),
            new BoundData(569,	0.47277,	0.52723 ),
            new BoundData(570,	0.47904,	0.52096 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(571,	0.48524,	0.51476 ),
            new BoundData(572,	0.49141,	0.50859 ),
            new BoundData(573,	0.49754,	0.50246 ),
            new BoundData(574,	0.50362,	0.49638 ),
            new BoundData(575,	0.50964,	0.49036 ),
            new BoundData(576,	0.51559,	0.48441 ),
            new BoundData(577,	0.52147,	0.47853 ),
            new BoundData(578,	0.52726,	0.47274 ),
            new BoundData(579,	0.53296,	0.46704 ),
            new BoundData(580,	0.53856,	0.46144 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(581,	0.54408,	0.45592 ),
            new BoundData(582,	0.54954,	0.45046 ),
            new BoundData(583,	0.55492,	0.44508 ),
            new BoundData(584,	0.56022,	0.43978 ),
            new BoundData(585,	0.56544,	0.43456 ),
            new BoundData(586,	0.57057,	0.42943 ),
            new BoundData(587,	0.57559,	0.42441 ),
            new BoundData(588,	0.5805 ,	0.4195  ),
            new BoundData(589,	0.5853 ,	0.4147  ),
            new BoundData(590,	0.58996,	0.41004 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(591,	0.59451,	0.40549 ),
            new BoundData(592,	0.59895,	0.40105 ),
            new BoundData(593,	0.60327,	 0.39673 ),
            new BoundData(594,	0.60749,	 0.39251 ),
            new BoundData(595,	0.6116 ,	 0.3884  ),
            new BoundData(596,	0.6156 ,	 0.3844  ),
            new BoundData(597,	0.61951,	 0.38049 ),
            new BoundData(598,	0.62331,	 0.37669 ),
            new BoundData(599,	0.62702,	 0.37298 ),
            new BoundData(600,	0.63063,	 0.36937 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(601,	0.63414,	 0.36586 ),
            new BoundData(602,	0.63754,	 0.36246 ),
            new BoundData(603,	0.64084,	 0.35916 ),
            new BoundData(604,	0.64403,	 0.35597 ),
            new BoundData(605,	0.64713,	 0.35287 ),
            new BoundData(606,	0.65013,	 0.34987 ),
            new BoundData(607,	0.65304,	 0.34696 ),
            new BoundData(608,	0.65585,	 0.34415 ),
            new BoundData(609,	0.65858,	 0.34142 ),
            new BoundData(610,	0.66122,	 0.33878 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(611,	0.66378,	 0.33622 ),
            new BoundData(612,	0.66624,	 0.33376 ),
            new BoundData(613,	0.6686 ,	 0.3314),
            new BoundData(614,	0.67087,	 0.32913 ),
            new BoundData(615,	0.67306,	 0.32694 ),
            new BoundData(616,	0.67515,	 0.32485 ),
            new BoundData(617,	0.67716,	 0.32284 ),
            new BoundData(618,	0.67908,	 0.32092 ),
            new BoundData(619,	0.68091,	 0.31909 ),
            new BoundData(620,	0.68266,	 0.31734 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(621,	0.68431,	 0.31569 ),
            new BoundData(622,	0.68582,	 0.31418 ),
            new BoundData(623,	0.68722,	 0.31278 ),
            new BoundData(624,	0.68853,	 0.31147 ),
            new BoundData(625,	0.68976,	 0.31024 ),
            new BoundData(626,	0.69094,	 0.30906 ),
            new BoundData(627,	0.69209,	 0.30791 ),
            new BoundData(628,	0.69321,	 0.30679 ),
            new BoundData(629,	0.69434,	 0.30566 ),
            new BoundData(630,	0.69548,	 0.30452 ),
            new BoundData(631,	0.69663,	 0.30337 ),
            new BoundData(632,	0.69776,	 0.30224 ),
            new BoundData(633,	0.69886,	 0.30114 ),
            new BoundData(634,	0.69994,	 0.30006 ),
            new BoundData(635,	0.70099,	 0.29901 ),
            new BoundData(636,	0.70202,	 0.29798 ),
            new BoundData(637,	0.70302,	 0.29698 ),
            new BoundData(638,	0.704  ,	 0.296 ),
            new BoundData(639,	0.70495,	 0.29505 ),
            new BoundData(640,	0.70587,	 0.29413 ),
            new BoundData(641,	0.70678,	 0.29322 ),
            new BoundData(642,	0.70768,	 0.29232 ),
            new BoundData(643,	0.70856,	 0.29144 ),
            new BoundData(644,	0.70942,	 0.29058 ),
            new BoundData(645,	0.71025,	 0.28975 ),
            new BoundData(646,	0.71104,	 0.28896 ),
            new BoundData(647,	0.71179,	 0.28821 ),
            new BoundData(648,	0.71249,	 0.28751 ),
            new BoundData(649,	0.71313,	 0.28687 ),
            new BoundData(650,	0.71371,	 0.28629 ,  BoundData.LabelAlignment.LeftBottom),
            new BoundData(651,	0.71422,	 0.28578 ),
            new BoundData(652,	0.71465,	 0.28535 ),
            new BoundData(653,	0.71502,	 0.28498 ),
            new BoundData(654,	0.71534,	 0.28466 ),
            new BoundData(655,	0.71562,	 0.28438 ),
            new BoundData(656,	0.71587,	 0.28413 ),
            new BoundData(657,	0.7161 ,	 0.2839 ),
            new BoundData(658,	0.71632,	 0.28368 ),
            new BoundData(659,	0.71655,	 0.28345 ),
            new BoundData(660,	0.71679,	 0.28321 ),
            new BoundData(661,	0.71703,	 0.28297 ),
            new BoundData(662,	0.71727,	 0.28273 ),
            new BoundData(663,	0.71748,	 0.28252 ),
            new BoundData(664,	0.71769,	 0.28231 ),
            new BoundData(665,	0.71789,	 0.28211 ),
            new BoundData(666,	0.71808,	 0.28192 ),
            new BoundData(667,	0.71825,	 0.28175 ),
            new BoundData(668,	0.71842,	 0.28158 ),
            new BoundData(669,	0.71858,	 0.28142 ),
            new BoundData(670,	0.71873,	 0.28127 ),
            new BoundData(671,	0.71888,	 0.28112 ),
            new BoundData(672,	0.71901,	 0.28099 ),
            new BoundData(673,	0.71913,	 0.28087 ),
            new BoundData(674,	0.71924,	 0.28076 ),
            new BoundData(675,	0.71934,	 0.28066 ),
            new BoundData(676,	0.71944,	 0.28056 ),
            new BoundData(677,	0.71953,	 0.28047 ),
            new BoundData(678,	0.71961,	 0.28039 ),
            new BoundData(679,	0.71969,	 0.28031 ),
            new BoundData(680,	0.71976,	 0.28024 ),
            new BoundData(681,	0.71983,	 0.28017 ),
            new BoundData(682,	0.71989,	 0.28011 ),
            new BoundData(683,	0.71994,	 0.28006 ),
            new BoundData(684,	0.71998,	 0.28002 ),
            new BoundData(685,	0.72002,	 0.27998 ),
            new BoundData(686,	0.72005,	 0.27995 ),
            new BoundData(687,	0.72008,	 0.27992 ),
            new BoundData(688,	0.72011,	 0.27989 ),
            new BoundData(689,	0.72014,	 0.27986 ),
            new BoundData(690,	0.72016,	 0.27984 ),
            new BoundData(691,	0.72019,	 0.27981 ),
            new BoundData(692,	0.72022,	 0.27978 ),
            new BoundData(693,	0.72025,	 0.27975 ),
            new BoundData(694,	0.72027,	 0.27973 ),
            new BoundData(695,	0.7203,	0.2797),
            new BoundData(696,	0.72031,	 0.27969 ),
            new BoundData(697,	0.72033,	 0.27967 ),
            new BoundData(698,	0.72034,	 0.27966 ),
            new BoundData(699,	0.72035,	 0.27965 ),
            new BoundData(700,	0.72036,	 0.27964 )
        };
        #endregion
    }
}
