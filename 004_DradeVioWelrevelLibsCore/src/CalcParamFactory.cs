/*
 * Turns a calculation type ID and a collection of named colour parameters into a CalcParam.
 * CreateCalcParam tests the ID against six fixed groups in turn. Each group has a private builder
 * that reads the values it needs from the collection and returns a CalcParam under one fixed ID
 * for that group, whichever member of the group was passed. A group whose required values are
 * missing throws ArgumentException. An ID outside every group goes to CreateEmptyCalcParam, which
 * keeps the given ID with an empty value array.
 */
using DradeVio.Welrevel.Libs.Core.Color;
using System;

namespace DradeVio.Welrevel.Libs.Core
{

    /// <summary>
    /// 計算種類パラメータファクトリ
    /// </summary>
    public class CalcParamFactory
    {

        /// <summary>
        /// 指定した計算種類IDから計算パラメータを生成する
        /// </summary>
        /// <param name="id"></param>
        /// <param name="calcColorParameters"></param>
        /// <returns></returns>
        public static CalcParam CreateCalcParam(int id, CalcColorParameterCollection calcColorParameters)
        {
            // The six ID sets share no member, so the order of these tests does not change which
            // branch is taken. Example: -6152 passes IsCMC and yields a CalcParam with ID -6001
            // and values { L, C }.
            if (IsCMC(id))
            {
                return CreateCalcParameterCMC(calcColorParameters);
            }
            else if (IsE94(id))
            {
                return CreateCalcParameterE94(calcColorParameters);
            }
            else if (IsE94Special(id))
            {
                return CreateCalcParameterE94Special(calcColorParameters);
            }
            else if (IsE00(id))
            {
                return CreateCalcParameterE00(calcColorParameters);
            }
            else if (Is555(id))
            {
                return CreateCalcParameter555(calcColorParameters);
            }
            else if (IsKSStrengthUser(id))
            {
                return CreateCalcParameteKSStrengthUser(calcColorParameters);
            }
            else
            {
                // Unmatched IDs never throw and never read calcColorParameters; the caller gets
                // back the ID it passed, with no values.
                return CreateEmptyCalcParam(id);
            }
        }

        /// <summary>
        /// Public so callers can build a value-less CalcParam directly. Array.Empty hands back a
        /// shared zero-length array instead of allocating a new one.
        /// </summary>
        public static CalcParam CreateEmptyCalcParam(int id)
        {
            return new CalcParam(id, Array.Empty<double>());
        }

        private static bool IsCMC(int id)
        {
            return (id == -6001) ||
                   (id == -6151) ||
                   (id == -6152) ||
                   (id == -6153);
        }

        private static CalcParam CreateCalcParameterCMC(CalcColorParameterCollection calcColorParameters)
        {
            // Both L and C must be present. The && stops at the first missing key, and either miss
            // leads to the throw below.
            if (calcColorParameters.TryGetValue(CalcColorParameterEnum.L, out double l) &&
                calcColorParameters.TryGetValue(CalcColorParameterEnum.C, out double c))
            {
                // The result always carries -6001, whichever of the four CMC-group IDs the caller
                // passed.
                return new CalcParam(-6001, new double[] { l, c });
            }
            else
            {
                throw new ArgumentException("ID_SRM_JUDGEMENT_ERROR_PROBLEMINSETTINGS");
            }
        }

        private static bool IsE94(int id)
        {
            return (id == -6002) ||
                   (id == -6201) ||
                   (id == -6202) ||
                   (id == -6203);
        }

        private static CalcParam CreateCalcParameterE94(CalcColorParameterCollection calcColorParameters)
        {
            // All three keys must be present; any missing one throws. The result carries -6002 for
            // every E94-group ID.
            if (calcColorParameters.TryGetValue(CalcColorParameterEnum.L, out double l) &&
                calcColorParameters.TryGetValue(CalcColorParameterEnum.C, out double c) &&
                calcColorParameters.TryGetValue(CalcColorParameterEnum.H, out double h))
            {
                return new CalcParam(-6002, new double[] { l, c, h });
            }
            else
            {
                throw new ArgumentException("ID_SRM_JUDGEMENT_ERROR_PROBLEMINSETTINGS");
            }
        }

        private static bool IsE94Special(int id)
        {
            return (id == -6430) ||
                   (id == -6431) ||
                   (id == -6432) ||
                   (id == -6433);
        }

        private static CalcParam CreateCalcParameterE94Special(CalcColorParameterCollection calcColorParameters)
        {
            if (calcColorParameters.TryGetValue(CalcColorParameterEnum.L, out double l) &&
                calcColorParameters.TryGetValue(CalcColorParameterEnum.C, out double c) &&
                calcColorParameters.TryGetValue(CalcColorParameterEnum.H, out double h))
            {
                // Four values: a fixed leading 1, then L, C and H. The other three-value groups
                // carry no such leading element.
                return new CalcParam(-6430, new double[] { 1, l, c, h });
            }
            else
            {
                throw new ArgumentException("ID_SRM_JUDGEMENT_ERROR_PROBLEMINSETTINGS");
            }
        }

        private static bool IsE00(int id)
        {
            return (id == -6003) ||
                   (id == -6251) ||
                   (id == -6252) ||
                   (id == -6253);
        }

        private static CalcParam CreateCalcParameterE00(CalcColorParameterCollection calcColorParameters)
        {
            if (calcColorParameters.TryGetValue(CalcColorParameterEnum.L, out double l) &&
                calcColorParameters.TryGetValue(CalcColorParameterEnum.C, out double c) &&
                calcColorParameters.TryGetValue(CalcColorParameterEnum.H, out double h))
            {
                // Same three values as the E94 group, but tagged -6003 for every member of the E00
                // group.
                return new CalcParam(-6003, new double[] { l, c, h });
            }
            else
            {
                throw new ArgumentException("ID_SRM_JUDGEMENT_ERROR_PROBLEMINSETTINGS");
            }
        }

        private static bool Is555(int id)
        {
            return (id == -2130);
        }

        private static CalcParam CreateCalcParameter555(CalcColorParameterCollection calcColorParameters)
        {
            // Reads the three BlockSize_Diff keys rather than L, C and H, and stores them in L, a,
            // b order.
            if (calcColorParameters.TryGetValue(CalcColorParameterEnum.BlockSize_Diff_L, out double l) &&
                calcColorParameters.TryGetValue(CalcColorParameterEnum.BlockSize_Diff_a, out double a) &&
                calcColorParameters.TryGetValue(CalcColorParameterEnum.BlockSize_Diff_b, out double b))
            {
                return new CalcParam(-2130, new double[] { l, a, b });
            }
            else
            {
                throw new ArgumentException("ID_SRM_JUDGEMENT_ERROR_PROBLEMINSETTINGS");
            }
        }

        private static bool IsKSStrengthUser(int id)
        {
            return (id == -4000);
        }

        private static CalcParam CreateCalcParameteKSStrengthUser(CalcColorParameterCollection calcColorParameters)
        {
            // The wavelength is read into an int, so the arithmetic below is integer arithmetic.
            if (calcColorParameters.TryGetValue(CalcColorParameterEnum.UserWavelength, out int userWavelength))
            {
                // Integer division truncates before the offset is applied. For example, 555 gives
                // 55, then 55 - 36 = 19; 550 gives the same 19.
                userWavelength = (userWavelength / 10) - 36;
                // The int result widens to double and is paired with a fixed second value of 0.
                return new CalcParam(-4000, new double[] { userWavelength, 0 });
            }
            else
            {
                throw new ArgumentException("ID_SRM_JUDGEMENT_ERROR_PROBLEMINSETTINGS");
            }
        }
    }
}
