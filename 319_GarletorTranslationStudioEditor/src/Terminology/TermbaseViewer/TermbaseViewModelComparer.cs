/*
 * Treats two termbase view models as equal when both have a terminology provider and the two
 * providers' Id values are equal.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.ViewModel;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
    class TermbaseViewModelComparer : IEqualityComparer<TermbaseViewModel>
    {
        public bool Equals(TermbaseViewModel x, TermbaseViewModel y)
        {
            // If either provider is missing, the pair is unequal, so a model without a provider
            // never matches anything, not even itself, while its hash is 0.
            if (x.TerminologyProvider == null || y.TerminologyProvider == null)
            {
                return false;
            }

            return x.TerminologyProvider.Id == y.TerminologyProvider.Id;
        }

        public int GetHashCode(TermbaseViewModel obj)
        {
            // Hash uses the provider Id, matching what Equals compares.
            return ((object)obj.TerminologyProvider?.Id)?.GetHashCode() ?? 0;
        }
    }
}
