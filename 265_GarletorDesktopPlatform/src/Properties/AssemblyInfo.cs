using System.Runtime.CompilerServices;

// The tests reach the platform's internal services (the command line parser, the settings
// dialog factory) the way the platform itself calls them.
[assembly: InternalsVisibleTo("Platform.Tests")]
