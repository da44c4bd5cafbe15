using System;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    /// Each transformer is created once per factory and then reused, so the transformers must hold
    /// no per-call state.
    /// </summary>
    public class DocumentTransformerFactory
    {
        private readonly Lazy<DocumentTransformer> _lazy = new Lazy<DocumentTransformer>(() => new DocumentTransformer());
        private readonly Lazy<CompressedDocumentTransformer> _lazyCompressed = new Lazy<CompressedDocumentTransformer>(() => new CompressedDocumentTransformer());

        /// <summary>
        /// Creates a new IDocumentTransformer
        /// </summary>
        /// <param name="useCompression">
        /// If true, create a CompressedDocumentTransformer, otherwise a DocumentTransformer
        /// </param>
        public IDocumentTransformer GetDocumentTransformer(bool useCompression)
        {
            if (useCompression)
            {
                return _lazyCompressed.Value;
            }
            else
            {
                return _lazy.Value;
            }
        }
    }
}
