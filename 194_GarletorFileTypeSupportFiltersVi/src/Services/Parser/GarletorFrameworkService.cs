/*
 * Wraps the framework's item and properties factories so the parser services can create bilingual
 * content with one call each. A paragraph unit is created unlocked with a fresh, empty set of
 * contexts and then given one context. That context is either a standard framework type or a
 * custom one built from code, name, description and colour. The other methods create text, tags,
 * markers, formatting items and comments for these units.
 */
using System;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    /// <summary>
    /// Builds paragraph units, texts, tags, markers, contexts, comments and formatting through the framework's
    /// factories, which the parser hands to the container when its input starts.
    /// </summary>
    internal class GarletorFrameworkService
    {
        /// <summary>
        /// The factories are read at every call rather than once, so this service can be built
        /// before they exist and always uses the current ones.
        /// </summary>
        private readonly Func<IDocumentItemFactory> _itemFactory;
        private readonly Func<IPropertiesFactory> _propertiesFactory;

        public GarletorFrameworkService(Func<IDocumentItemFactory> itemFactory, Func<IPropertiesFactory> propertiesFactory)
        {
            _itemFactory = itemFactory;
            _propertiesFactory = propertiesFactory;
        }

        /// <summary>
        /// A translatable unit with empty contexts, which the caller fills.
        /// </summary>
        public IParagraphUnit CreateParagraphUnitWithoutContextInfo()
        {
            // Units start unlocked; ParagraphUnitOutputService locks an empty one as structure
            // before output.
            var paragraphUnit = _itemFactory().CreateParagraphUnit(LockTypeFlags.Unlocked);
            // The unit's contexts are replaced by a new empty set, so a context added next is the
            // first.
            paragraphUnit.Properties.Contexts = _propertiesFactory().CreateContextProperties();
            return paragraphUnit;
        }

        /// <summary>
        /// A translatable unit whose default context (the first) is the one given.
        /// </summary>
        public IParagraphUnit CreateParagraphUnit(IContextInfo contextInfo)
        {
            var paragraphUnit = CreateParagraphUnitWithoutContextInfo();
            paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
            return paragraphUnit;
        }

        public IParagraphUnit CreateParagraphUnit(string contextType)
        {
            return CreateParagraphUnit(CreateContextInfo(contextType));
        }

        public IParagraphUnit CreateParagraphUnit(ContextData contextData)
        {
            return CreateParagraphUnit(CreateCustomContextInfo(contextData.Code, contextData.Name, contextData.Description, contextData.Color));
        }

        /// <summary>
        /// A context of the type; a standard type is shown as the framework shows it.
        /// </summary>
        public IContextInfo CreateContextInfo(string contextType)
        {
            var contextInfo = _propertiesFactory().CreateContextInfo(contextType);
            // A null type is handed to the factory but not looked up; a type that is not standard
            // keeps the names the factory gives it.
            if (contextType != null && StandardContextData.TryGetValue(contextType, out var contextData))
            {
                contextInfo.DisplayName = contextData.Name;
                contextInfo.DisplayCode = contextData.Code;
                contextInfo.Description = contextData.Description;
                contextInfo.DisplayColor = contextData.Color;
            }
            return contextInfo;
        }

        /// <summary>
        /// A context of the filter's own: its code is its type.
        /// </summary>
        public IContextInfo CreateCustomContextInfo(string code, string name, string description, Color color = default)
        {
            var contextInfo = _propertiesFactory().CreateContextInfo(code);
            contextInfo.DisplayName = name;
            contextInfo.DisplayCode = code;
            contextInfo.Description = description;
            // Without a colour given this is Color.Empty.
            contextInfo.DisplayColor = color;
            // Custom contexts come with an empty formatting group, which FormattingService then
            // fills instead of creating its own.
            contextInfo.DefaultFormatting = new FormattingGroup();
            return contextInfo;
        }

        public IStructureInfo CreateStructureInfo(IContextInfo contextInfo, bool mustUseDisplayName, IStructureInfo parentStructureInfo)
        {
            return _propertiesFactory().CreateStructureInfo(contextInfo, mustUseDisplayName, parentStructureInfo);
        }

        public IText CreateText(string text)
        {
            // A null text becomes an empty text.
            return _itemFactory().CreateText(_propertiesFactory().CreateTextProperties(text ?? string.Empty));
        }

        public IPlaceholderTag CreatePlaceholderTag(string tagContent, string displayText)
        {
            var properties = _propertiesFactory().CreatePlaceholderTagProperties(tagContent);
            // The tag stores tagContent as its content and gets displayText as the text it is
            // displayed with.
            properties.DisplayText = displayText;
            return _itemFactory().CreatePlaceholderTag(properties);
        }

        public IOtherMarker CreateOtherMarker(string markerType)
        {
            var otherMarker = _itemFactory().CreateOtherMarker();
            // The marker type is set after creation, as the item factory takes no argument for it.
            otherMarker.MarkerType = markerType;
            return otherMarker;
        }

        public IFormattingItem CreateFormattingItem(string name, string value)
        {
            return _propertiesFactory().FormattingItemFactory.CreateFormattingItem(name, value);
        }

        public ICommentProperties CreateCommentProperties()
        {
            return _propertiesFactory().CreateCommentProperties();
        }

        public IComment CreateComment(string text, string author, Severity severity)
        {
            return _propertiesFactory().CreateComment(text, author, severity);
        }
    }
}
