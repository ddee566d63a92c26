namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Suppresses the use of ildasm.exe.
    /// </summary>
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false)]
    public sealed class SuppressIldasmAttribute : Attribute
    {
    }
}
