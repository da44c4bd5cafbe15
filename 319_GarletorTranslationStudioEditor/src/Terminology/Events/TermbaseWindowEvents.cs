/*
 * Defines the messages for termbase window commands: add-term and jump-to-term carry values set
 * once in their constructors and exposed read-only, while cancel and save carry nothing.
 */
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.TranslationStudio.Editor.Terminology.Events
{
    internal class TermbaseWindowAddTermEvent
    {
        public TermbaseWindowAddTermEvent(bool quickAdd, string source, string target, ITermbaseProvider termbaseProvider)
        {
            QuickAdd = quickAdd;
            Source = source;
            Target = target;
            TermbaseProvider = termbaseProvider;
        }

        public bool QuickAdd { get; }
        public string Source { get; }
        public string Target { get; }
        public ITermbaseProvider TermbaseProvider { get; }
    }

    /// <summary>
    /// Has no members; the type itself is the whole signal.
    /// </summary>
    internal class TermbaseWindowCancelTermEvent
    {
    }

    internal class TermbaseWindowJumpToTermEvent
    {
        public TermbaseWindowJumpToTermEvent(TermHit termHit)
        {
            TermHit = termHit;
        }

        public TermHit TermHit { get; }
    }

    internal class TermbaseWindowSaveTermEvent
    {
    }
}
