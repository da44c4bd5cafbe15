using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    /// <summary>
    /// Tells project files the same by their ids, whichever objects stand for them.
    /// </summary>
    public class ProjectFileIdComparer : IEqualityComparer<IProjectFile>
    {
        public bool Equals(IProjectFile x, IProjectFile y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            return x != null && y != null && x.Guid == y.Guid;
        }

        public int GetHashCode(IProjectFile obj)
        {
            return obj?.Guid.GetHashCode() ?? 0;
        }
    }
}
