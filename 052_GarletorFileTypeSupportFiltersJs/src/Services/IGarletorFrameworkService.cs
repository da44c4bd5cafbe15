/*
 * Creates the framework's bilingual objects: text, paragraph units, placeholder tags and context
 * info.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
    internal interface IGarletorFrameworkService
    {
        IText CreateText(string text);

        IParagraphUnit CreateParagraphUnit(string standardContextType);

        /// <summary>
        /// Unlike CreateParagraphUnit, this takes no context type.
        /// </summary>
        IParagraphUnit CreateStructureParagraphUnit();

        IPlaceholderTag CreatePlaceholder(string tagContent);

        IContextInfo CreateContextInfo(string contextType);
    }
}
