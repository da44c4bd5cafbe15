/*
 * Thin wrapper over the framework's document item and properties factories, used to build parser
 * output. Both factories are held as delegates and called again on every use, so each call goes to
 * whatever factory the delegate returns at that moment. Paragraph units are created unlocked and
 * carry exactly one context, which is built by CreateContextInfo as an information context.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Services.Parser
{
    /// <summary>
    /// Builds paragraph units, texts, tags, contexts and formatting through the framework's factories, which the
    /// parser hands to the container when its input starts.
    /// </summary>
    internal class GarletorFrameworkService
    {
        /// <summary>
        /// Held as a delegate, not a factory, so no factory is needed when the service is
        /// constructed.
        /// </summary>
        private readonly Func<IDocumentItemFactory> _itemFactory;
        private readonly Func<IPropertiesFactory> _propertiesFactory;

        public GarletorFrameworkService(Func<IDocumentItemFactory> itemFactory, Func<IPropertiesFactory> propertiesFactory)
        {
            _itemFactory = itemFactory;
            _propertiesFactory = propertiesFactory;
        }

        public IParagraphUnit CreateParagraphUnit(IContextInfo contextInfo)
        {
            // Every paragraph unit starts unlocked, so its content can be edited.
            var paragraphUnit = _itemFactory().CreateParagraphUnit(LockTypeFlags.Unlocked);
            // A new context properties object is assigned before the context is added, so the
            // unit's context list holds only this one context.
            paragraphUnit.Properties.Contexts = _propertiesFactory().CreateContextProperties();
            paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
            return paragraphUnit;
        }

        public IContextInfo CreateContextInfo(string contextType, string displayName, string displayCode)
        {
            var contextInfo = _propertiesFactory().CreateContextInfo(contextType);
            contextInfo.DisplayName = displayName;
            contextInfo.DisplayCode = displayCode;
            // Information purpose is set for every context built here, whatever the context type.
            contextInfo.Purpose = ContextPurpose.Information;
            return contextInfo;
        }

        public IText CreateText(string text)
        {
            // The text properties are made from the string first and then wrapped in a text item,
            // through both factories.
            return _itemFactory().CreateText(_propertiesFactory().CreateTextProperties(text));
        }

        public IStartTagProperties CreateStartTagProperties(string tagContent)
        {
            return _propertiesFactory().CreateStartTagProperties(tagContent);
        }

        public IEndTagProperties CreateEndTagProperties(string tagContent)
        {
            return _propertiesFactory().CreateEndTagProperties(tagContent);
        }

        public ITagPair CreateTagPair(IStartTagProperties startTagProperties, IEndTagProperties endTagProperties)
        {
            return _itemFactory().CreateTagPair(startTagProperties, endTagProperties);
        }

        public IFormattingGroup CreateFormattingGroup()
        {
            // Gives an empty formatting group; items made by CreateFormattingItem are added to it
            // by the caller.
            return _propertiesFactory().FormattingItemFactory.CreateFormatting();
        }

        public IFormattingItem CreateFormattingItem(string name, string value)
        {
            return _propertiesFactory().FormattingItemFactory.CreateFormattingItem(name, value);
        }
    }
}
