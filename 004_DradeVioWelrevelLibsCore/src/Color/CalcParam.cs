using System;

namespace DradeVio.Welrevel.Libs.Core.Color
{
    /// <summary>
    /// 計算パラメータ: the capability id handed to the colour-calculation library and the values
    /// set for it before a calculation.
    /// </summary>
    public class CalcParam
    {
        /// <summary>
        /// 計算パラメータ (no values)
        /// </summary>
        /// <param name="calcCapabilityId">計算能力ID</param>
        public CalcParam(int calcCapabilityId) : this(calcCapabilityId, Array.Empty<double>())
        {
        }

        /// <summary>
        /// 計算パラメータ
        /// </summary>
        /// <param name="calcCapabilityId">計算能力ID</param>
        /// <param name="calcParams">パラメータ値</param>
        public CalcParam(int calcCapabilityId, double[] calcParams)
        {
            CalcCapabilityId = calcCapabilityId;
            CalcParams = calcParams;
        }

        /// <summary>
        /// 計算能力ID
        /// </summary>
        public int CalcCapabilityId { get; }

        /// <summary>
        /// パラメータ値
        /// </summary>
        public double[] CalcParams { get; }
    }
}
