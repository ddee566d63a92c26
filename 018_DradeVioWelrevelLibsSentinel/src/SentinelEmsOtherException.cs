/*
 * Exception built from an HTTP response, whose message is a localized template filled with the
 * response's status code.
 */
using System.Net.Http;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sentinel
{
    public class SentinelEmsOtherException : SentinelEmsException
    {
        public string errorMessage { get; set; }

        public SentinelEmsOtherException(HttpResponseMessage ret)
        {
            // The template is fetched by ID through TheGlobalization.Default.T, and a null ret
            // throws here before errorMessage is set.
            errorMessage = string.Format(TheGlobalization.Default.T(DynamicID._100_0_1236), ret.StatusCode);
        }
    }
}
