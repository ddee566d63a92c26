/*
 * Declares an attribute in System.Runtime.CompilerServices whose constructor only calls a static
 * Initialize method with an empty body, so constructing it does nothing else.
 */
using System;
using System.Runtime.CompilerServices;

namespace ObfuscatorSupport
{
  internal class ProtectionRuntime
  {
    private static bool _initialized;

    internal static void Initialize()
    {
    }
  }
}

namespace System.Runtime.CompilerServices
{
  public sealed class SuppressIldasmAttribute : Attribute
  {
    public SuppressIldasmAttribute() => global::ObfuscatorSupport.ProtectionRuntime.Initialize();
  }
}
