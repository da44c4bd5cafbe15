using Garletor.TranslationResourcesApi.TB;

namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// Opens the termbases of a project's termbase configuration.
    /// </summary>
    public interface IProjectTermbasesProvider
    {
        /// <summary>
        /// The terminology provider of the termbase, initialized; null when no provider takes the termbase.
        /// </summary>
        ITerminologyProvider GetTermbase(IProjectTermbase termbase);
    }
}
