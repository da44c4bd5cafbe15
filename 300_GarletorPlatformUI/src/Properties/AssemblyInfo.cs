using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("PlatformUI.Tests")]
