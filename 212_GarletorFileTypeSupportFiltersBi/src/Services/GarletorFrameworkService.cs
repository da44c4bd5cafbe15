/*
 * Builds the framework objects the bilingual Excel filter needs: text, placeholders, tag pairs,
 * segment pair properties, segments, paragraph units, contexts, comments and formatting. Every
 * call gets the document item factory afresh through the injected delegate, and the properties and
 * formatting factories are reached through that same delegate each time rather than stored. The
 * parameterless constructor uses one shared static factory. The tag, placeholder and formatting
 * creators are virtual so a subclass can change how they are built.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Constants;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    internal class GarletorFrameworkService : IGarletorFrameworkService
    {
        private readonly Func<IDocumentItemFactory> _documentFactoryFunc;
        private readonly Func<IFormattingItemFactory> _formatting;
        private readonly Func<IPropertiesFactory> _properties;

        /// <summary>
        /// A single static instance shared by every service built with the parameterless
        /// constructor.
        /// </summary>
        private static readonly IDocumentItemFactory LocalDefaultDocumentItemFactory =
            new Framework.Bilingual.DocumentItemFactory();

        public GarletorFrameworkService()
            : this(() => LocalDefaultDocumentItemFactory)
        {
        }

        /// <summary>
        /// The delegate is not checked here, so a null delegate only fails when the first create
        /// method invokes it.
        /// </summary>
        public GarletorFrameworkService(Func<IDocumentItemFactory> documentFactoryFunc)
        {
            _documentFactoryFunc = documentFactoryFunc;
            // The chain is evaluated on each call, so if the delegate later returns a different
            // factory, its properties factory is used.
            _properties = () => documentFactoryFunc().PropertiesFactory;
            // Each use runs the delegate, reads PropertiesFactory, then FormattingItemFactory.
            _formatting = () => _properties().FormattingItemFactory;
        }

        public IText CreateText(string text)
        {
            // Properties are built first because the factory creates text only from a
            // text-properties object.
            var textProperties = _documentFactoryFunc().PropertiesFactory.CreateTextProperties(text);
            return _documentFactoryFunc().CreateText(textProperties);
        }

        public IPlaceholderTag CreateHyphenPlaceholderTag(string placeholderType)
        {
            var placeholderTagProperties = _documentFactoryFunc()
                .PropertiesFactory.CreatePlaceholderTagProperties(placeholderType);
            // placeholderType must be a key of HyphenTags; the first tuple item becomes the
            // display text.
            placeholderTagProperties.DisplayText = SpecialCharactersConstants.HyphenTags[placeholderType].Item1;
            // The second tuple item is stored as metadata under the placeholder type itself as the
            // key.
            placeholderTagProperties.SetMetaData(placeholderType, SpecialCharactersConstants.HyphenTags[placeholderType].Item2);
            return _documentFactoryFunc().CreatePlaceholderTag(placeholderTagProperties);
        }

        public virtual IPlaceholderTag CreatePlaceholder(string tagContent)
        {
            var placeholderTagProperties = _properties().CreatePlaceholderTagProperties(tagContent);
            // Marks the placeholder to be kept with the surrounding text when segmenting, rather
            // than split off on its own.
            placeholderTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;

            return _documentFactoryFunc().CreatePlaceholderTag(placeholderTagProperties);
        }

        public virtual ITagPair CreateTagPair(IStartTagProperties startTagProperties,
            IEndTagProperties endTagProperties)
        {
            return _documentFactoryFunc().CreateTagPair(startTagProperties, endTagProperties);
        }

        public virtual IStartTagProperties CreateStartTagProperties(string tagContent)
        {
            return _properties().CreateStartTagProperties(tagContent);
        }

        public virtual IEndTagProperties CreateEndTagProperties(string tagContent)
        {
            return _properties().CreateEndTagProperties(tagContent);
        }

        public ISegmentPairProperties CreateSegmentPairProperties(bool confirmExistingTranslations,
            bool lockExistingTranslations)
        {
            var segmentPairProperties = _documentFactoryFunc().CreateSegmentPairProperties();
            segmentPairProperties.TranslationOrigin = _documentFactoryFunc().CreateTranslationOrigin();
            // The origin is marked "not-translated" whatever the two flags are.
            segmentPairProperties.TranslationOrigin.OriginType = "not-translated";

            // Without this flag the confirmation level stays at whatever the factory sets by
            // default.
            if (confirmExistingTranslations)
            {
                segmentPairProperties.ConfirmationLevel =
                    ConfirmationLevel.Translated;
            }

            // Locking is independent of confirmation, so a pair can be locked but unconfirmed or
            // the reverse.
            if (lockExistingTranslations)
            {
                segmentPairProperties.IsLocked = true;
            }

            return segmentPairProperties;
        }

        public ISegment CreateSegment(ISegmentPairProperties segmentPairProperties)
        {
            return _documentFactoryFunc().CreateSegment(segmentPairProperties);
        }

        public IContextInfo CreateContextInfo(string type, string name, string code, string description)
        {
            var contextInfo = _documentFactoryFunc().PropertiesFactory.CreateContextInfo(type);
            // Each context gets its own empty formatting group.
            contextInfo.DefaultFormatting = new FormattingGroup();
            contextInfo.Description = description;
            contextInfo.DisplayName = name;
            // Upper-cased with the invariant culture so the result does not depend on the
            // machine's locale, e.g. "sheet" becomes "SHEET"; a null code throws here.
            contextInfo.DisplayCode = code.ToUpper(CultureInfo.InvariantCulture);
            return contextInfo;
        }

        public IParagraphUnit CreateParagraphUnit()
        {
            // Paragraph units are always created unlocked, each with a single "garletor:cell" context
            // marking it as coming from a spreadsheet cell.
            var paragraphUnit = _documentFactoryFunc().CreateParagraphUnit(LockTypeFlags.Unlocked);
            // A new context properties object replaces any contexts the paragraph unit came with.
            var contextProperties = _documentFactoryFunc().PropertiesFactory.CreateContextProperties();
            var contextInfo = _documentFactoryFunc().PropertiesFactory.CreateContextInfo("garletor:cell");
            contextProperties.Contexts.Add(contextInfo);
            paragraphUnit.Properties.Contexts = contextProperties;

            return paragraphUnit;
        }

        public IContextProperties CreateContextProperties()
        {
            return _documentFactoryFunc().PropertiesFactory.CreateContextProperties();
        }

        public ICommentProperties CreateCommentProperties()
        {
            return _documentFactoryFunc().PropertiesFactory.CreateCommentProperties();
        }

        public IComment CreateComment(string text)
        {
            // Comments are always attributed to "automatic" with medium severity.
            return _documentFactoryFunc().PropertiesFactory.CreateComment(text, "automatic", Severity.Medium);
        }

        public virtual IFormattingGroup CreateFormatting()
        {
            // Returns a new formatting group from the formatting factory, reached through the
            // document factory delegate.
            return _formatting().CreateFormatting();
        }

        public virtual IFormattingItem CreateFormattingItem(string name, string value)
        {
            return _formatting().CreateFormattingItem(name, value);
        }

    }
}
