using System.Collections.Generic;

namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// The ordered termbases of a project.
    /// </summary>
    public interface IProjectTermbases : IList<IProjectTermbase>
    {
    }
}
