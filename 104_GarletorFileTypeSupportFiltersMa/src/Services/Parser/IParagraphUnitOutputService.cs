/*
 * Contract for outputting a paragraph unit; the argument is null when it is omitted.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Parser
{
    internal interface IParagraphUnitOutputService
    {
        void Output(IParagraphUnit paragraphUnit = null);
    }
}
