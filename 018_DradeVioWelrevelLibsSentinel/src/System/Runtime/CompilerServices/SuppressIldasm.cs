/*
 * Declares an attribute with no members inside a framework namespace, plus an internal class whose
 * static Check method has an empty body and does nothing when called.
 */
using System;

namespace System.Runtime.CompilerServices
{
    public sealed class SuppressIldasmAttribute : Attribute
    {
        public SuppressIldasmAttribute()
        {
        }
    }
}

namespace IlProtection
{
    class EncryptionMarker
    {
        static bool markerMismatch;

        internal static void Check()
        {
        }
    }
    
}
