using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// An update of the translation memories that runs when started; the results are on the request's segments.
    /// </summary>
    public interface ITranslationUpdate
    {
        /// <summary>
        /// The messages of the cascade's memories, read after Start has run.
        /// </summary>
        IEnumerable<IMessage> CascadeMessages { get; }

        void Start();
    }
}
