/*
 * Supplies an equality comparer for markup-reader entities, letting code that accepts an
 * IEqualityComparer match entities whose text forms are identical.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    // compares 2 entities by their ToString values
    internal class EntityAsStringEqualityComparer : IEqualityComparer<Entity>
    {
        public bool Equals(Entity x, Entity y)
        {
            return x.ToString() == y.ToString();
        }

        public int GetHashCode(Entity obj)
        {
            return base.GetHashCode();
        }
    }
}
