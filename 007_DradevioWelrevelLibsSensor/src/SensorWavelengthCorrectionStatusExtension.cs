/*
 * Decides whether a wavelength correction status should show a maintenance message. The result is
 * true only for NeedMaintenance, NeedReplaceLamp and LoanLicense_CorrectOn. Every other value
 * returns false, including integers cast to the enum that match no member.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public static class SensorWavelengthCorrectionStatusExtension
    {
        /// <summary>
        /// <para>波長補正状態がメンテナンスメッセージを表示するのか？</para>
        /// </summary>
        public static bool IsDisplayMaintenanceInfo(this SensorWavelengthCorrectionStatus myInstance)
        {
            // The false initial value is overwritten on every path, so the switch alone decides
            // the result.
            bool ret = false;
            switch (myInstance)
            {
                // メンテナンスメッセージを表示する。
                case SensorWavelengthCorrectionStatus.NeedMaintenance:
                case SensorWavelengthCorrectionStatus.NeedReplaceLamp:
                case SensorWavelengthCorrectionStatus.LoanLicense_CorrectOn:

                    ret = true;
                    break;

                // メンテナンスメッセージを表示しない。
                default:
                    ret = false;
                    break;
            }

            return ret;
        }
    }
}
