/*
 * Compares run-property tags by walking their entity lists in step and checking each pair with the
 * formatting-entity comparer. The hash comes from the first entity alone, so any two tags that
 * compare equal also hash the same.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class RunPropertiesEntityEqualityComparer : IEqualityComparer<RunPropertiesChildTag>
    {
        private readonly FormattingEntityEqualityComparer _formattingEntityEqualityComparer;

        public RunPropertiesEntityEqualityComparer(FormattingEntityEqualityComparer formattingEntityEqualityComparer)
        {
            _formattingEntityEqualityComparer = formattingEntityEqualityComparer;
        }

        public bool Equals(RunPropertiesChildTag x, RunPropertiesChildTag y)
        {
            // A count mismatch ends the check early, so entity lists of different lengths are
            // never equal.
            if (x.Entities.Count != y.Entities.Count)
            {
                return false;
            }

            // Order matters: the same entities in a different order compare unequal.
            for (int i = 0; i < x.Entities.Count; i++)
            {
                bool isEqual = _formattingEntityEqualityComparer.Equals(x.Entities[i], y.Entities[i]);
                if (!isEqual)
                {
                    return false;
                }
            }

            return true;
        }

        public int GetHashCode(RunPropertiesChildTag obj)
        {
            // With an empty entity list this passes null to the inner comparer. Equal tags share
            // the same first entity, which keeps the hash consistent with Equals.
            return _formattingEntityEqualityComparer.GetHashCode(obj.Entities.FirstOrDefault());
        }
    }
}
