/*
 * Contract for publishing a string of embedded content to the processor named by an ID.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Parser
{
    internal interface ISubContentPublisherService
    {
        void PublishEmbeddedSubContent(string content, string processorId);
    }
}
