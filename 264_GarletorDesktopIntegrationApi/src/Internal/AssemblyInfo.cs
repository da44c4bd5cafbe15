using System.Runtime.CompilerServices;

// The translation environment's program registers the integration API's plug-in logger factory and command bar items
// provider in its container.
[assembly: InternalsVisibleTo("TelvoDex")]
