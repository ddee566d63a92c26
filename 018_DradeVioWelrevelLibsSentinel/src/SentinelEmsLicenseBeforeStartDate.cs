/*
 * Exception for a license that is not yet valid, setting errorMessage to a fixed text about the
 * start date.
 */
namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class SentinelEmsLicenseBeforeStartDate : SentinelEmsException
    {
        public string errorMessage { get; set; }

        public SentinelEmsLicenseBeforeStartDate()
        {
            errorMessage = "Current Date is before license start date";
        }
    }
}
