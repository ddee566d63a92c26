using System;

internal class ObfuscationRuntime
{
    private static bool initialized;

    internal static void Initialize()
    {
    }

    public ObfuscationRuntime()
    {
    }

    static ObfuscationRuntime()
    {
    }
}

namespace System.Runtime.CompilerServices
{
    public sealed class SuppressIldasmAttribute : Attribute
    {
        public SuppressIldasmAttribute()
        {
            ObfuscationRuntime.Initialize();
        }
    }
}

internal class DradeVioWelrevelSensorsCM700dSensorCM700d_ProcessedByFody
{
    internal const string FodyVersion = "6.3.0.0";

    internal const string MethodDecorator = "1.1.1.0";
}
