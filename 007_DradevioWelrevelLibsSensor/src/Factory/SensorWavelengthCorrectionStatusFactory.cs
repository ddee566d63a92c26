
/*
 * Maps a license warning, a month limit and the on/off state of wavelength correction to one
 * SensorWavelengthCorrectionStatus value.
 */
namespace DradeVio.Welrevel.Libs.Sensor.Factory
{
    public class SensorWavelengthCorrectionStatusFactory
    {
        public static SensorWavelengthCorrectionStatus Create(SensorWarning wavelengthCorrection,int limitMonth,bool wavelengthCorrectionStatus)
        {
            // A limit of 0 takes priority over the warning, e.g. (Warning, 0, true) gives
            // LoanLicense_CorrectOn.
            if (limitMonth == 0 )
            {
                 if ( wavelengthCorrectionStatus == false)
                 {
                     return      SensorWavelengthCorrectionStatus.LoanLicense_CorrectOff;
                 }
                 else
                 {
                     return SensorWavelengthCorrectionStatus.LoanLicense_CorrectOn;
                 }

            }

            // With a nonzero limit, NoWarning means in license and Warning means out of license;
            // any other warning value gives NoLicense whatever the correction state.
            if (wavelengthCorrection == SensorWarning.NoWarning)
            {
                if ( wavelengthCorrectionStatus == false)
                {
                    return      SensorWavelengthCorrectionStatus.InLicense_CorrectOff;
                }
                else
                {
                    return SensorWavelengthCorrectionStatus.InLicense_CorrectOn;
                }
            }

            if (wavelengthCorrection == SensorWarning.Warning)
            {
                if (wavelengthCorrectionStatus == false)
                {
                    return SensorWavelengthCorrectionStatus.OutLicense_CorrectOff;
                }
                else
                {
                    return SensorWavelengthCorrectionStatus.OutLicense_CorrectOn;
                }

            }

            return SensorWavelengthCorrectionStatus.NoLicense;
         
        }
    }
}
