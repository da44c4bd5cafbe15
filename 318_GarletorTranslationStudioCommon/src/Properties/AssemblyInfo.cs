using System.Runtime.CompilerServices;

// The tests reach the batch wizard's task sequence rules (internal) the way the wizard calls them.
[assembly: InternalsVisibleTo("TranslationStudio.Tests")]
