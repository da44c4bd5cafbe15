/*
 * Factory contract for the framework objects the parser builds: text, placeholders, tag pairs with
 * their start and end properties, paragraph units, structure and context info, and formatting
 * groups and items.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Parser
{
    internal interface IGarletorFrameworkService
    {
        IText CreateText(string inputText);

        IParagraphUnit CreateParagraphUnit();

        IPlaceholderTag CreatePlaceholder(string tagContent);

        /// <summary>
        /// Builds structure info from a context and a parent structure. useDisplayName defaults to
        /// true, so callers must pass false to turn it off.
        /// </summary>
        IStructureInfo CreateStructureInfo(IContextInfo contextInfo, IStructureInfo parentStructureInfo,
            bool useDisplayName = true);

        IContextInfo CreateContextInfo(string contextType);

        IParagraphUnit CreateStructureParagraphUnit();

        IFormattingGroup CreateFormattingGroup();

        IFormattingItem CreateFormattingItem(string formattingName, string formattingValue);

        ITagPair CreateTagPair(IStartTagProperties startTagProperties, IEndTagProperties endTagProperties);

        IStartTagProperties CreateStartTagProperties(string tagContent);

        IEndTagProperties CreateEndTagProperties(string tagContent);
    }
}
