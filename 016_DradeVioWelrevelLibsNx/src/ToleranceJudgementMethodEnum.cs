/*
 * Judgement methods numbered 0 to 4, with None last at 4.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    public enum ToleranceJudgementMethodEnum
    {
        EllipticalTolerance,

        BoxTolerance,

        DeltaE,

        BoxToleranceDeltaE,

        None
    }
}
