using System.Runtime.CompilerServices;

// The licence transfer wizard's view model is internal; the tests drive it directly.
[assembly: InternalsVisibleTo("CMSA.Tests")]
