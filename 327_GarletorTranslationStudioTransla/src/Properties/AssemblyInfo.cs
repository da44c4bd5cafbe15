using System.Runtime.CompilerServices;

// The tests drive the manager's jobs and searchers, which are internal to it.
[assembly: InternalsVisibleTo("TranslationMemoryManager.Tests")]
