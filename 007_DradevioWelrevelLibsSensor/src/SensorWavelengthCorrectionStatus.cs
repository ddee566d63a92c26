/*
 * Pairs a license state (none, in, out or loan) with correction on or off, and adds two states for
 * maintenance and lamp replacement.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public enum SensorWavelengthCorrectionStatus
    {
        NoLicense,
        InLicense_CorrectOff,
        InLicense_CorrectOn,
        OutLicense_CorrectOff,
        OutLicense_CorrectOn,
        LoanLicense_CorrectOff,
        LoanLicense_CorrectOn,
        NeedMaintenance,
        NeedReplaceLamp
    }
}
