/*
 * Contract that checks whether a tag is a quick insert and returns its result text through an out
 * parameter.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
    internal interface IQuickTagService
    {
        bool IsQuickInsert(IAbstractTag tag, out string quickInsertResult);
    }
}
