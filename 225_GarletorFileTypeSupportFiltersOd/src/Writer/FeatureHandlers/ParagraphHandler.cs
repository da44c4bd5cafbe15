namespace Garletor.FileTypeSupport.Filters.Odf.Writer.FeatureHandlers
{
    /// <summary>
    /// Handles the parts of one paragraph while a writing buffer is filled.
    /// </summary>
    internal class ParagraphHandler
    {
    }
}
