using System.Runtime.CompilerServices;

// The tests reach the batch wizard's task sequence rules (internal) the way the wizard calls them.
[assembly: InternalsVisibleTo("TranslationStudio.Tests")]
// The translation environment's tests make the licensing window's view model as the window does.
[assembly: InternalsVisibleTo("TranslationEnvironment.Tests")]
