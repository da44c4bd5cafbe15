/*
 * Builds the bilingual-API objects that the Markdown parser emits by combining two framework
 * factories. The properties factory makes property objects: text, tag, context, formatting and
 * structure information. The item factory turns those into document items such as paragraph units,
 * text, placeholder tags and tag pairs. Most methods forward a single call, while the two
 * paragraph-unit methods also create and attach a context-properties object. Tag pairs take two
 * steps: build the start and end tag properties first, then hand both to CreateTagPair.
 */
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Parser
{
    class GarletorFrameworkService : IGarletorFrameworkService
    {
        /// <summary>
        /// Turns property objects into document items; it is used here for paragraph units, text,
        /// placeholder tags and tag pairs.
        /// </summary>
        private readonly IDocumentItemFactory _itemsFactory;
        /// <summary>
        /// Makes every property object in this class and also supplies FormattingItemFactory for
        /// formatting groups and items.
        /// </summary>
        private readonly IPropertiesFactory _propertiesFactory;

        public GarletorFrameworkService(IDocumentItemFactory itemsFactory, IPropertiesFactory propertiesFactory)
        {
            _itemsFactory = itemsFactory;
            _propertiesFactory = propertiesFactory;
        }

        public IParagraphUnit CreateParagraphUnit()
        {
            // Ordinary content units are created unlocked, and the context-properties object
            // attached below gets no context entries from this method.
            var paragraphUnit = _itemsFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            var contextProperties = _propertiesFactory.CreateContextProperties();
            paragraphUnit.Properties.Contexts = contextProperties;
            return paragraphUnit;
        }

        public IText CreateText(string inputText)
        {
            var textProperties = _propertiesFactory.CreateTextProperties(inputText);
            return _itemsFactory.CreateText(textProperties);
        }

        public IPlaceholderTag CreatePlaceholder(string tagContent)
        {
            var placeholder = _propertiesFactory.CreatePlaceholderTagProperties(tagContent);
            return _itemsFactory.CreatePlaceholderTag(placeholder);
        }

        public IStructureInfo CreateStructureInfo(IContextInfo contextInfo, IStructureInfo parentStructureInfo,
            bool useDisplayName = true)
        {
            // The factory takes useDisplayName before the parent, which is the reverse of this
            // method's parameter order; parentStructureInfo is passed on unchanged.
            return _propertiesFactory.CreateStructureInfo(contextInfo, useDisplayName, parentStructureInfo);
        }

        public IContextInfo CreateContextInfo(string contextType)
        {
            return _propertiesFactory.CreateContextInfo(contextType);
        }

        public IParagraphUnit CreateStructureParagraphUnit()
        {
            // Unlike CreateParagraphUnit, this unit is locked with the Structure flag and its
            // contexts hold one entry of type "StructureParagraphUnit".
            var paragraph = _itemsFactory.CreateParagraphUnit(LockTypeFlags.Structure);
            var contextFactory = _propertiesFactory.CreateContextProperties();
            var contextInfo = CreateContextInfo("StructureParagraphUnit");
            contextFactory.Contexts.Add(contextInfo);
            paragraph.Properties.Contexts = contextFactory;
            return paragraph;
        }

        public IFormattingGroup CreateFormattingGroup()
        {
            return _propertiesFactory.FormattingItemFactory.CreateFormatting();
        }

        public IFormattingItem CreateFormattingItem(string formattingName, string formattingValue)
        {
            return _propertiesFactory.FormattingItemFactory.CreateFormattingItem(formattingName, formattingValue);
        }

        /// <summary>
        /// Expects properties built by CreateStartTagProperties and CreateEndTagProperties.
        /// </summary>
        public ITagPair CreateTagPair(IStartTagProperties startTagProperties,
            IEndTagProperties endTagProperties)
        {
            return _itemsFactory.CreateTagPair(startTagProperties, endTagProperties);
        }

        public IStartTagProperties CreateStartTagProperties(string tagContent)
        {
            return _propertiesFactory.CreateStartTagProperties(tagContent);
        }

        public IEndTagProperties CreateEndTagProperties(string tagContent)
        {
            return _propertiesFactory.CreateEndTagProperties(tagContent);
        }
    }
}
