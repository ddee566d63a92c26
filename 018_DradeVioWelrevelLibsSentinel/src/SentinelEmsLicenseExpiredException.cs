/*
 * Exception for an expired license; its constructor fills errorMessage with a fixed English text.
 */
namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class SentinelEmsLicenseExpiredException : SentinelEmsException
    {
        public string errorMessage { get; set; }

        public SentinelEmsLicenseExpiredException()
        {
            errorMessage = "License Expired";
        }
    }
}
