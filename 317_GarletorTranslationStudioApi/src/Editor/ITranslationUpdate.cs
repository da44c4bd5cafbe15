using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// An update of the translation memories that runs when started; the results are on the request's segments.
    /// </summary>
    public interface ITranslationUpdate
    {
        /// <summary>
        /// What the cascade reported on the update (the entries it could not update), read after Start has run; what
        /// a memory refused is in the segment's messages.
        /// </summary>
        IEnumerable<CascadeMessage> CascadeMessages { get; }

        void Start();
    }
}
