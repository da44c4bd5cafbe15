/*
 * Represents the no-filter choice as a read-only named filter, built from a resource name and a
 * null second argument.
 */
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    internal class EmptyNamedTmFilter : NamedTmFilter
    {
        public EmptyNamedTmFilter()
            : base(StringResources.EmptyNamedTmFilter_NoFilter, null)
        {
        }

        public override bool IsReadOnly => true;
    }
}
