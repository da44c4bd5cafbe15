namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
    /// <summary>
    /// Keeps the state of the inline tags a paragraph has opened while its parts are read.
    /// </summary>
    internal class InlineTagHandler
    {
    }
}
