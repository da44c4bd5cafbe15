using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("OpenAIProvider")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyProduct("OpenAIProvider")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("OpenAI.Provider")]
