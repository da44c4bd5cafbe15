using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// What writes a bilingual document: the bilingual processors its content passes through and the document writer.
    /// </summary>
    public class BilingualDocumentGenerator : AbstractBilingualProcessorContainer, IBilingualDocumentGenerator
    {
        public BilingualDocumentGenerator()
        {
        }

        public BilingualDocumentGenerator(IBilingualDocumentWriter writer)
        {
            Writer = writer;
        }

        public IBilingualDocumentWriter Writer { get; set; }
    }
}
