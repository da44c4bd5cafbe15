/*
 * Compares markup entities by entity type, local name and attribute set, ignoring attribute order.
 * GetHashCode is built from the same parts, so equal entities always hash alike.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary> Uses the equality of entities for finding inline formattings runs that have the same formatting. Used for optimization the
    ///           number of paragraph units.
    /// </summary>
    internal class FormattingEntityEqualityComparer : IEqualityComparer<Entity>
    {
        public bool Equals(Entity x, Entity y)
        {
            if (x == null)
            {
                // Two nulls are equal, and a null never equals a non-null entity.
                return y == null;
            }

            if (y == null)
            {
                return false;
            }

            if (x.EntityType != y.EntityType)
            {
                return false;
            }

            if (x.LocalName != y.LocalName)
            {
                return false;
            }

            // Equal counts plus containment make attribute order irrelevant: b=1 c=2 matches c=2
            // b=1, while b=1 does not match b=1 c=2.
            return x.Attributes.Count == y.Attributes.Count && x.Attributes.All(attribute => y.Attributes.Contains(attribute));
        }

        public int GetHashCode(Entity obj)
        {
            const int prime = 0x18d;

            // The attribute part starts the hash. The local name and entity type are then mixed
            // in, each after multiplying the running value by the prime.
            var hashCode = obj.Attributes != null ? GetAttributesHashCode(obj) : 0;

            hashCode = (hashCode * prime) ^ (obj.LocalName != null ? obj.LocalName.GetHashCode() : 0);
            hashCode = (hashCode * prime) ^ (int)obj.EntityType;

            return hashCode;
        }

        private int GetAttributesHashCode(Entity entity)
        {
            var hashCode = 0;

            foreach (var attribute in entity.Attributes)
            {
                // XOR does not depend on order, which matches Equals ignoring attribute order.
                hashCode ^= attribute.GetHashCode();
            }

            return hashCode;
        }
    }
}
