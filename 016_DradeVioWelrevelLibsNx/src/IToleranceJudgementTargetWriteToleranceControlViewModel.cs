/*
 * Settable view model state: the chosen judgement method, the chosen color system, and a sequence
 * of ISensorToleranceData.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Libs.Nx
{
    public interface IToleranceJudgementTargetWriteToleranceControlViewModel
    {
        ToleranceJudgementMethodEnum SelectedToleranceJudgementMethod { get; set; }

        /// <summary>
        /// NO_SELECTED, valued -1, sits outside the real color systems.
        /// </summary>
        ToleranceJudgementColorSystemEnum SelectedToleranceJudgementColorSystem { get; set; }

        IEnumerable<ISensorToleranceData> EllipticalToleranceData { get; set; }
    }
}
