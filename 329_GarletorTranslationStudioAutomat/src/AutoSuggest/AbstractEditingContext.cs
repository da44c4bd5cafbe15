using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.AutoSuggest
{
    /// <summary>
    /// Base class for the Autosuggest editing context
    /// </summary>
    public abstract class AbstractEditingContext
    {
        /// <summary>
        /// Autosuggest providers must implement this function, returing all prefixes that apply, in lower case. If the provider is case sensitive, then the case of the prefixes must match. Order the IEnumerable based on prefix length as this will be more efficient for matching.
        /// </summary>
        public abstract IEnumerable<string> GetAllPrefixes();

        /// <summary>The segment pair being editing</summary>
        public ISegmentPair SegmentPair { get; set; }
    }
}
