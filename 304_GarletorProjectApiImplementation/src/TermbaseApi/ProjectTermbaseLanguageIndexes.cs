using System.Collections.ObjectModel;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// The language indexes of a project's termbase configuration.
    /// </summary>
    public class ProjectTermbaseLanguageIndexes : Collection<IProjectTermbaseLanguageIndex>, IProjectTermbaseLanguageIndexes
    {
    }
}
