using System;
using System.Runtime.CompilerServices;

[assembly: CLSCompliant (false)]
[assembly: InternalsVisibleTo ("DradeVio.Welrevel.Libs.Test.Complex")]
[assembly: InternalsVisibleTo ("DradeVio.Welrevel.SampleViewer")]
[assembly: InternalsVisibleTo ("DynamicProxyGenAssembly2")]
