using System.Collections.Generic;

namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// The language indexes of a project's termbase configuration.
    /// </summary>
    public interface IProjectTermbaseLanguageIndexes : IList<IProjectTermbaseLanguageIndex>
    {
    }
}
