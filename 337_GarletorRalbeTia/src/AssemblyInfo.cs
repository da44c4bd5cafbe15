using System.Runtime.CompilerServices;

// The tests reach the tips' service, provider and view models as the module joins them.
[assembly: InternalsVisibleTo("TranslationEnvironment.Tests")]
