using System.Collections.ObjectModel;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// The ordered termbases of a project.
    /// </summary>
    public class ProjectTermbases : Collection<IProjectTermbase>, IProjectTermbases
    {
    }
}
