using System.Runtime.CompilerServices;

// The tests reach the start page's and the account page's classes as the module joins them.
[assembly: InternalsVisibleTo("TranslationEnvironment.Tests")]
