/*
 * Exercises the runtime's licensing and plug-in loading. WelrevelProductState carries per-edition
 * tables of feature codes and colour indexes. SessionInfo combines a licence service and a user to
 * decide which features are available, and wraps macros in decorators that gate them. The plug-in
 * collections scan a folder for assemblies. Each plug-in test fills its own uniquely named
 * temporary folder, builds a collection over it and deletes the folder in a finally block, so a
 * failed assertion leaves nothing behind. The tests share no state and need no call order.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Runtime;
using Xunit;

namespace CMSA.Tests
{
    public class Part017RuntimeTests
    {
        /// <summary>A macro that can always run, gated only by the decorators SessionInfo puts around it.</summary>
        private class TestMacro : IWelrevelMacro
        {
            /// <summary>
            /// Only the feature code varies, and CanMacroExecute and CanExecute are fixed at true.
            /// Whether a decorated macro can execute therefore depends only on how the session
            /// gates that code.
            /// </summary>
            public TestMacro(int featureCode) { FeatureCode = featureCode; }
            public int FeatureCode { get; }
            public string Macro => "";
            public string DispString => "";
            public bool CanMacroExecute => true;
            /// <summary>
            /// The accessors are empty, so handlers are accepted but never stored; the tests only
            /// query CanExecute once per decorated macro.
            /// </summary>
            public event EventHandler CanExecuteChanged { add { } remove { } }
            public bool CanExecute(object parameter) => true;
            public void Execute(object parameter) { }
        }

        [Fact]
        public void EditionTablesAllowAndRefuseFeaturesPerProductState()
        {
            // 10104 (chromaticity): Pro and Trial only; 10101 (detail): not Viewer; 201 (spectral curve): every edition.
            Assert.True(WelrevelProductState.Pro.IsFeatureAvailable(10104));
            Assert.True(WelrevelProductState.Trial.IsFeatureAvailable(10104));
            Assert.False(WelrevelProductState.Lite.IsFeatureAvailable(10104));
            Assert.True(WelrevelProductState.Lite.IsFeatureAvailable(10101));
            Assert.False(WelrevelProductState.Viewer.IsFeatureAvailable(10101));
            Assert.True(WelrevelProductState.Viewer.IsFeatureAvailable(201));
            Assert.False(WelrevelProductState.Pro.IsFeatureAvailable(-1));
            // TrialExpired and Invalid refuse even 201, the code that every edition above allows.
            Assert.False(WelrevelProductState.TrialExpired.IsFeatureAvailable(201));
            Assert.False(WelrevelProductState.Invalid.IsFeatureAvailable(201));
            // The colour table: -800 is Pro and Trial only, -360 every edition.
            Assert.False(WelrevelProductState.Lite.IsIndexAvailable(-800));
            Assert.True(WelrevelProductState.Viewer.IsIndexAvailable(-360));
        }

        [Fact]
        public void SessionRefusesEveryFeatureWithoutLicenceWhateverTheDummyArgument()
        {
            // Both constructor values of DummyLicenseService are tried. With either one the
            // session reports Invalid and refuses 201 even for the super user. The decorator
            // carries that refusal over to a macro that would otherwise always execute.
            foreach (var launchByLicense in new[] { false, true })
            {
                var session = new SessionInfo(new DummyLicenseService(launchByLicense), AnonymousUser.SuperUser);
                Assert.False(session.IsFeatureAvailable(201));
                Assert.False(session.Decorate(new TestMacro(201)).CanExecute(null));
                Assert.Equal(WelrevelProductState.Invalid, session.GetLicenseInfo());
            }
        }

        [Fact]
        public void DecoratedMacroFollowsTheUserRole()
        {
            // The role denies 10104 and leaves 201 unset. The session gets a null licence service,
            // yet the macro for 201 still executes, unlike with the dummy service in the previous
            // test.
            var role = new WelrevelUserRole("worker", "");
            role.SetPermission(10104, false);
            var session = new SessionInfo(null, new WelrevelUser("w", role));

            Assert.False(session.Decorate(new TestMacro(10104)).CanExecute(null));
            Assert.True(session.Decorate(new TestMacro(201)).CanExecute(null));
        }

        [Fact]
        public void PluginScanSkipsFilesThatAreNotAssemblies()
        {
            // A GUID-named folder keeps runs from colliding with each other or with leftovers from
            // earlier runs.
            var dir = Path.Combine(Path.GetTempPath(), "Part017_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // One file has a .dll name but holds text. The other is a real assembly that holds
                // no sensor plug-in. The scan must pass over both without throwing and end with
                // Items empty.
                File.WriteAllText(Path.Combine(dir, "notes.dll"), "not an assembly");
                File.Copy(typeof(SessionInfo).Assembly.Location, Path.Combine(dir, "DradeVio.Welrevel.Libs.Runtime.dll"));

                var plugins = new SensorPluginCollection(dir, new DummyLicenseService(false));

                Assert.Empty(plugins.Items);
                // With no plug-ins loaded, ConnectDemo throws NotSupportedException instead of
                // returning a sensor.
                Assert.Throws<NotSupportedException>(() => plugins.ConnectDemo(1, null));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PluginScanSkipsPluginTypesThatCannotBeCreated()
        {
            var dir = Path.Combine(Path.GetTempPath(), "Part017_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // A plug-in DLL holding only interfaces derived from the plug-in interfaces.
                var name = new AssemblyName("Plugins" + Guid.NewGuid().ToString("N"));
                // Saving the dynamic assembly into the folder puts a real DLL on disk, which the
                // collections then scan like any plug-in file.
                var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
                var module = assembly.DefineDynamicModule(name.Name, "Plugins.dll");
                foreach (var plugin in new[] { typeof(IWelrevelUserAdminPlugin), typeof(ISensorPlugin) })
                {
                    // Each type is an interface extending one plug-in interface, so it is
                    // assignable to that interface but has no constructor that could be called.
                    module.DefineType("I" + plugin.Name, TypeAttributes.Public | TypeAttributes.Interface | TypeAttributes.Abstract, null, new[] { plugin }).CreateType();
                }
                assembly.Save("Plugins.dll");

                // The two collections treat the same file differently: the user-admin scan keeps
                // one entry for its derived interface, while the sensor scan keeps none.
                Assert.Single(new UserAdminPluginCollection(dir).Items);
                Assert.Empty(new SensorPluginCollection(dir, new DummyLicenseService(false)).Items);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
