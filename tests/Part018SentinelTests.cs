/*
 * Checks how the HASP runtime singleton behaves when no licence key is found. Logins for both key
 * types return false, and the key and session lists stay empty. Reading licence memory throws a
 * feature-not-found exception, and generating a fingerprint throws an empty-scope exception.
 */
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sentinel;
using Xunit;

namespace CMSA.Tests
{
    public class Part018SentinelTests
    {
        [Fact]
        public void LicenceCheckEndsUnlicensedWhenNoKeyIsFound()
        {
            // Under Mono the licence service can't be reached; the runtime still answers.
            var runtime = HaspRuntime.GetInstance();

            Assert.False(runtime.CheckLogin(6000, HaspRuntime.HaspKeyType.HASP_HL));
            Assert.False(runtime.CheckLogin(6010, HaspRuntime.HaspKeyType.HASP_SL));
            Assert.Empty(runtime.Keys());
            Assert.Empty(runtime.Sessions);
        }

        [Fact]
        public void LicenceMemoryWithoutKeyReportsFeatureNotFound()
        {
            Assert.Throws<LicenseServiceFeatureNotfoundException>(() => HaspRuntime.GetInstance().ReadMemory(6000, true));
            Assert.Throws<HaspRuntimeEmptyScopeResults>(() => HaspRuntime.GetInstance().GenerateFingerprint());
        }
    }
}
