// Stand-in for Aladdin.HASP.Hasp (the HASP licence runtime); it always refuses: no key is found.
using System;

namespace Aladdin.HASP
{
    /// <summary>
    /// A session with a protection key. No key is ever present: every login answers that none
    /// was found, and every query finds nothing.
    /// </summary>
    public class Hasp : IDisposable
    {
        public Hasp(HaspFeature feature)
        {
            Feature = feature;
        }

        public HaspFeature Feature { get; }

        public HaspStatus Login(byte[] vendorCode, string scope)
        {
            return HaspStatus.ContainerNotFound;
        }

        public HaspStatus Logout()
        {
            return HaspStatus.AlreadyLoggedOut;
        }

        public HaspFile GetFile(HaspFileId fileId)
        {
            return new HaspFile();
        }

        public void Dispose()
        {
        }

        public static HaspStatus GetInfo(string scope, string format, byte[] vendorCode, ref string info)
        {
            info = string.Empty;
            return HaspStatus.ScopeResultsEmpty;
        }

        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info)
        {
            info = string.Empty;
            return HaspStatus.ScopeResultsEmpty;
        }

        public static HaspStatus Transfer(string action, string scope, string vendorCode, string recipient, ref string info)
        {
            info = string.Empty;
            return HaspStatus.ScopeResultsEmpty;
        }

        public static HaspStatus Update(string updateData, ref string acknowledgeData)
        {
            acknowledgeData = string.Empty;
            return HaspStatus.KeyIdNotFound;
        }
    }
}
