/*
 * Builds a string key for a translation provider reference by appending its State, or nothing when
 * State is null, to the URI's absolute form.
 */
using Garletor.ProjectAutomation.Core;
using System;

namespace OpenAI.Provider.Extensions
{
    public static class CascadeEntryExtensions
    {
        public static string ToUniqueIdentifier(this TranslationProviderReference tpReference)
        {
            string state = tpReference.State ?? string.Empty;
            return tpReference.Uri.AbsoluteUri + state;
        }
    }
}
