using System.Runtime.CompilerServices;

// The tests build the program's container through its bootstrapper, as the launcher does.
[assembly: InternalsVisibleTo("TranslationEnvironment.Tests")]
[assembly: InternalsVisibleTo("ProjectManagement.Tests")]
