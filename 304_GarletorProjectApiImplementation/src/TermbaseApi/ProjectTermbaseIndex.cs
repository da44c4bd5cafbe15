/*
 * Names one index of a termbase. Two indexes are equal when their names match exactly and
 * case-sensitively, against any IProjectTermbaseIndex. This lets ProjectTermbaseLanguageIndex
 * ignore assignments that change nothing.
 */
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// A language index of a termbase, named as in the termbase.
    /// </summary>
    public class ProjectTermbaseIndex : IProjectTermbaseIndex
    {
        public ProjectTermbaseIndex(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override bool Equals(object obj)
        {
            IProjectTermbaseIndex other = obj as IProjectTermbaseIndex;
            return other != null && other.Name == Name;
        }

        public override int GetHashCode()
        {
            // A null name hashes to 0, which agrees with Equals treating two null names as equal.
            return Name == null ? 0 : Name.GetHashCode();
        }
    }
}
