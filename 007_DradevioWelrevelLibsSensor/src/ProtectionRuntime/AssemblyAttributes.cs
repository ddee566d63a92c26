/*
 * Declares an initializer with an empty Initialize method and an attribute whose constructor calls
 * it. That call only triggers the empty static constructor on first use. A separate class holds
 * two string constants.
 */
namespace ProtectionRuntime
{
    internal class RuntimeInitializer
    {
        private static bool initialized; internal static void Initialize() { } static RuntimeInitializer() { }
    }
}
namespace System.Runtime.CompilerServices
{
    public sealed class SuppressIldasmAttribute : Attribute
    {
        public SuppressIldasmAttribute() => ProtectionRuntime.RuntimeInitializer.Initialize();
    }
}

internal class DradeVioWelrevelLibsSensor_ProcessedByFody
{
    internal const string FodyVersion = "6.3.0.0";
    internal const string MethodDecorator = "1.1.1.0";
}
