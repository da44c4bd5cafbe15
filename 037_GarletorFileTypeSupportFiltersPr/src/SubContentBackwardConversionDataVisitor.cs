namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Replaces the characters that must be escaped in markup by entity references ("&amp;" becomes "&amp;amp;").
    /// </summary>
    public class SubContentBackwardConversionDataVisitor : SubContentConversionDataVisitor
    {
        protected override string Convert(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
