/*
 * A thin layer over the framework's IDocumentItemFactory and IPropertiesFactory, so the parser
 * services create texts, tags, placeholders, containers, formatting, contexts, structure infos and
 * paragraph units in one place. Several creators are virtual. CreateParagraphUnit is the only
 * member with its own logic: it copies the processing context's stack of context infos into a new
 * paragraph's context properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser
{
    internal class GarletorFrameworkService
    {
        private readonly IDocumentItemFactory _itemsFactory;
        private readonly IPropertiesFactory _propertiesFactory;

        public GarletorFrameworkService(IDocumentItemFactory itemsFactory, IPropertiesFactory propertiesFactory)
        {
            _itemsFactory = itemsFactory;
            _propertiesFactory = propertiesFactory;
        }

        /// <summary>
        ///     Creates a Text element and wraps it with the given text
        /// </summary>
        /// <param name="text">Text to be wrapped</param>
        /// <returns>Text object containing the requested text</returns>
        public virtual IText CreateText(string text)
        {
            // The text properties are built first, and the text item is created from them.
            ITextProperties textProperties = _propertiesFactory.CreateTextProperties(text);
            return _itemsFactory.CreateText(textProperties);
        }
        
        public IContextInfo CreateContextInfo(string contextType)
        {
            return _propertiesFactory.CreateContextInfo(contextType);
        }

        public IContextInfo CreateCustomContextInfo(ContextData contextData)
        {
            // The ContextData name serves both as the context type and as the display name.
            IContextInfo resultContextInfo = _propertiesFactory.CreateContextInfo(contextData.Name);

            resultContextInfo.DisplayName = contextData.Name;
            resultContextInfo.DisplayCode = contextData.Code;
            resultContextInfo.Description = contextData.Description;
            resultContextInfo.DisplayColor = contextData.Color;

            return resultContextInfo;
        }

        public IStructureInfo CreateStructureInfo(IContextInfo contextInfo, IStructureInfo parent)
        {
            // Callers supply the parent; ContextInfoManager passes the current structure info,
            // which gives nested structure.
            return _propertiesFactory.CreateStructureInfo(contextInfo, true, parent);
        }

        /// <summary>
        /// The context stack is added in reverse, innermost first. For example, a stack of
        /// document, table, paragraph is stored as paragraph, table, document. Only the first added
        /// context is cloned, so the paragraph gets a clone in place of the instance still on the
        /// stack; the others are added as the same instances. The given structure info is attached
        /// unchanged.
        /// </summary>
        public IParagraphUnit CreateParagraphUnit(IEnumerable<IContextInfo> contextInfos, IStructureInfo structureInfo)
        {
            IParagraphUnit paragraphUnit = _itemsFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            IContextProperties contextProperties = _propertiesFactory.CreateContextProperties();
            bool isFirst = true;
            foreach (IContextInfo contextInfo in contextInfos.Reverse())
            {
                IContextInfo cloned = contextInfo;
                if (isFirst)
                {
                    cloned = (IContextInfo)cloned.Clone(); //if not structuredocumentcontext will have infinite loop...
                    isFirst = false;
                }

                contextProperties.Contexts.Add(cloned);
            }
            contextProperties.StructureInfo = structureInfo;
            paragraphUnit.Properties.Contexts = contextProperties;
            return paragraphUnit;
        }

        /// <summary>
        ///     Creates a container for text items
        /// </summary>
        /// <returns>An empty markup data contaier</returns>
        public virtual IAbstractMarkupDataContainer CreateContainer()
        {
            // Built directly as a MarkupDataContainer rather than through a factory.
            return new MarkupDataContainer();
        }

        /// <summary>
        /// Creates a FormattingGroup object
        /// </summary>
        /// <returns>An empty IFormattingGroup object</returns>
        public virtual IFormattingGroup CreateFormattingGroup()
        {
            return _propertiesFactory.FormattingItemFactory.CreateFormatting();
        }

        public virtual IFormattingItem CreateFormattingItem(string name, string value)
        {
            return _propertiesFactory.FormattingItemFactory.CreateFormattingItem(name, value);
        }

        public ITagPair CreateTagPair(IStartTagProperties startTagProperties, IEndTagProperties endTagProperties)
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

        public IPlaceholderTag CreatePlaceholder(string tagContent)
        {
            // The placeholder's properties are built first, and the tag is created from them.
            IPlaceholderTagProperties placeholderTagProperties = _propertiesFactory.CreatePlaceholderTagProperties(tagContent);
            return _itemsFactory.CreatePlaceholderTag(placeholderTagProperties);
        }
    }
}
