using System.Net;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Replaces entity references in text by the characters they stand for ("&amp;amp;" becomes "&amp;").
    /// </summary>
    public class SubContentForwardConversionDataVisitor : SubContentConversionDataVisitor
    {
        protected override string Convert(string text) => WebUtility.HtmlDecode(text);
    }
}
