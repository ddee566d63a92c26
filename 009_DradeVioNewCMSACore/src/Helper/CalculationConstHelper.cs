/*
 * Holds four public, writable static scaling factors, three of them stored as fractions, for
 * example 77.0 / 30.0 ≈ 2.567.
 */
namespace DradeVio.NewCMSA.Core.Helper
{
    public static class CalculationConstHelper
    {
        public static double HueAspectRatio = 0.385;
        public static double ValueAspectRatio = 5.0 / 3.0;
        public static double HbAspectRatio = 77.0 / 30.0;
        public static double MelaninAspectRatio = 10.0 / 3.0;
    }
}
