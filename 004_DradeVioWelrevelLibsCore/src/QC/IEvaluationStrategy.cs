using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 評価戦略(関係されるSampleとTargetの数ができるかどうかを判断する)
    /// </summary>
    public interface IEvaluationStrategy
    {
        /// <summary>
        /// 関係ができるかどうかを判定する
        /// </summary>
        /// <param name="s">Sample</param>
        /// <param name="t">Target</param>
        /// <returns>結果</returns>
        Boolean IsEnableToRelate(Sample s, Target t);


        /// <summary>
        /// 評価行数を取得する
        /// </summary>
        /// <param name="s">Sample行数</param>
        /// <param name="t">Target行数</param>
        /// <returns>評価する行数（0始まり）</returns>
        /// <param name="tRow">対象Targetの行数（評価する行数がTargetの行数で変わる場合に必要。具体的にはmaxならTargetの行数で変わるため指定必要）（0始まり）</param>
        Int32 GetCanEvaluateSampleRow(Sample s, Target t, Int32 tRow);


        /// <summary>
        /// SampleとTargetの格納される行数ずれにより、評価可能かどうかを判定する
        /// </summary>
        /// <param name="s">Sample</param>
        /// <param name="t">Target</param>
        /// <param name="sRow">Sampleの行</param>
        /// <param name="tRow">Targetの行</param>
        /// <returns>判定結果</returns>
        Boolean CanDiffEvaluate(Sample s, Target t, Int32 sRow, Int32 tRow);
    }
}
