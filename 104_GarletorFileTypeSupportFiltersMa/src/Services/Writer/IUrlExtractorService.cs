/*
 * Contract that pulls the URL out of the content string of a link tag or an image tag.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
    internal interface IUrlExtractorService
    {
        string ExtractUrlFromLinkTag(string tagContent);
        string ExtractUrlFromImageTag(string tagContent);
    }
}
