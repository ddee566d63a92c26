/*
 * Defines six string constants, each holding its own name as text, for passing and comparing area
 * codes.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class FeedAreaCode
    {
        public const string JPN = "JPN";
        public const string US = "US";
        public const string EU = "EU";
        public const string CHN = "CHN";
        public const string KR = "KR";
        public const string ASIA = "ASIA";
    }
}
