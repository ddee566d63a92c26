using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// -後方互換 公差判定に関する設定
    /// </summary>
    public interface ICR400ToleranceJudge
    {
        /// <summary>
        /// 公差判定条件
        /// [R/W]
        /// </summary>
        ToleranceJudgeMethodEnum ToleranceJudgeMethod { get; set; }

        /// <summary>
        /// 公差判定色空間
        /// [R/W]
        /// </summary>
        ToleranceJudgeColorSystemEnum ToleranceJudgeColorSystem { get; set; }
    }
}
