using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// A filter of a termbase, named by its id and name in the termbase.
    /// </summary>
    public class ProjectTermbaseFilter : IProjectTermbaseFilter
    {
        public ProjectTermbaseFilter(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }
    }
}
