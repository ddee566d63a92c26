/*
 * Declares chainable tolerance-judgment settings: one call takes a judge method, the other a color
 * system, and each returns the interface for the next call.
 */
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Sensor.Builder
{
    public interface IToleranceJudgeMethod
    {
        IToleranceJudgeMethod ToleranceJudgeMethod(ToleranceJudgeMethodEnum toleranceJudgeMethod);

        IToleranceJudgeMethod ToleranceJudgeColorSystem(ToleranceJudgeColorSystemEnum toleranceJudgeColorSystem);
    }
}
