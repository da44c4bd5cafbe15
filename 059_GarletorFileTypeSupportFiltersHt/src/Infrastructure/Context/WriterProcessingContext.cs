using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context
{
    /// <summary>
    /// The paragraph unit the writer is at, and the last structure paragraph unit before it.
    /// </summary>
    internal class WriterProcessingContext
    {
        public IParagraphUnit ParagraphUnit { get; set; }

        public IParagraphUnit StructureParagraphUnit { get; set; }
    }
}
