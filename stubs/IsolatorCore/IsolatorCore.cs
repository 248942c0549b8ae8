// Stand-in for the version of the native engine IsolatorCore.dll, which the About tab reads from a
// file of that name beside the program. It holds no code: the <dllmap> files send the engine's
// calls to libIsolatorCore.so.
using System.Reflection;

[assembly: AssemblyFileVersion("1.0.0.0")]
