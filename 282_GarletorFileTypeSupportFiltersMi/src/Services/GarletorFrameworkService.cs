/*
 * Builds Garletor bilingual items (text, tags, placeholders, comments, revision markers, paragraph
 * units, context and structure info, formatting) by forwarding to a document item factory and to
 * the properties and formatting factories reached through it. Every creation method resolves its
 * factory at call time through the three delegate fields, so one service instance always uses
 * whatever factory the supplied delegate returns. The paragraph-unit methods each create an
 * unlocked or structure-locked unit, attach a fresh context-properties object holding one context,
 * and optionally copy markup into the unit's source. GetAllTextFromAParagraph walks the markup
 * back out, collecting text recursively from nested containers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class GarletorFrameworkService
    {
        #region Private Fields

        /// <summary>
        /// Root of the factory chain; the properties and formatting delegates below are derived
        /// from this delegate and go through it on every call.
        /// </summary>
        private readonly Func<IDocumentItemFactory> _itemsFactory;
        private readonly Func<IPropertiesFactory> _properties;
        private readonly Func<IFormattingItemFactory> _formatting;
        /// <summary>
        /// Shared by every instance built with the parameterless constructor or with a null
        /// delegate, so items from all such services come from this one factory object.
        /// </summary>
        private static readonly DocumentItemFactory LocalDefaultDocumentItemFactory = new DocumentItemFactory();

        #endregion

        #region Constructors

        public GarletorFrameworkService() : this(() => LocalDefaultDocumentItemFactory)
        {
        }

        public GarletorFrameworkService(Func<IDocumentItemFactory> itemFactory)
        {
            var defaultLocalDocumentItemFactory = new Func<IDocumentItemFactory>(() => LocalDefaultDocumentItemFactory);

            // A null delegate falls back to the static default factory rather than failing later
            // on the first creation call.
            _itemsFactory = itemFactory ?? defaultLocalDocumentItemFactory;
            // Lambdas rather than cached values: each use re-invokes _itemsFactory and reads
            // PropertiesFactory, and _formatting then reads FormattingItemFactory, so a delegate
            // returning a different factory per call is honoured by every method.
            _properties = () => _itemsFactory().PropertiesFactory;
            _formatting = () => _properties().FormattingItemFactory;
        }

        #endregion

        #region Public Methods

        public virtual IRevisionProperties CreateRevisionMarkerProperties(RevisionType type)
        {
            IRevisionProperties localRevisionProperties = _properties().CreateRevisionProperties(type);
            return localRevisionProperties;
        }

        public virtual IRevisionMarker CreateRevisionMarker(IRevisionProperties properties)
        {
            IRevisionMarker localRevisionMarker = _itemsFactory().CreateRevision(properties);
            return localRevisionMarker;
        }

        public virtual IPlaceholderTag CreatePlaceholder(string tagContent)
        {
            IPlaceholderTagProperties localPlaceholderTagProperties = _properties().CreatePlaceholderTagProperties(tagContent);
            // The IncludeWithText segmentation hint is set on the properties before the tag is
            // built, so the created placeholder carries it.
            localPlaceholderTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
            IPlaceholderTag localPlaceholderTag = _itemsFactory().CreatePlaceholderTag(localPlaceholderTagProperties);
            return localPlaceholderTag;
        }

        public virtual ITagPair CreateTagPair(IStartTagProperties startTag, IEndTagProperties endTag)
        {
            ITagPair localTagPair = _itemsFactory().CreateTagPair(startTag, endTag);
            return localTagPair;
        }

        public virtual IStartTagProperties CreateStartTag(string tagContent)
        {
            IStartTagProperties localStartTag = _properties().CreateStartTagProperties(tagContent);
            return localStartTag;
        }

        public virtual IEndTagProperties CreateEndTag(string tagContent)
        {
            IEndTagProperties localEndTag = _properties().CreateEndTagProperties(tagContent);
            return localEndTag;
        }

        public virtual IText CreateText(string text)
        {
            ITextProperties localTextProperties = _properties().CreateTextProperties(text);
            IText localText = _itemsFactory().CreateText(localTextProperties);
            return localText;
        }

        public virtual IText CreateText(char text)
        {
            // The invariant culture fixes the conversion regardless of the current thread culture;
            // CreateTab relies on this overload to produce a text item holding a single tab.
            return CreateText(text.ToString(CultureInfo.InvariantCulture));
        }

        public virtual IText CreateTab()
        {
            return CreateText('\t');
        }

        public virtual IComment CreateComment(string text, string autor, Severity severity)
        {
            return _properties().CreateComment(text, autor, severity);
        }

        public virtual ICommentProperties CreateCommentProperties()
        {
            return _properties().CreateCommentProperties();
        }

        public virtual ICommentMarker CreateCommentMarker(ICommentProperties comment)
        {
            return _itemsFactory().CreateCommentMarker(comment);
        }

        /// <summary>
        /// Creates a new paragraph unit that represents the data within an attribute
        /// </summary>
        /// <param name="attribute">The name of the attribute</param>
        /// <param name="data">The attribute data</param>
        /// <returns>The paragraph unit holding the attribute data</returns>
        public virtual IParagraphUnit CreateSubParagraphUnit(string attribute, List<IAbstractMarkupData> data)
        {
            IParagraphUnit localParagraphUnit = _itemsFactory().CreateParagraphUnit(LockTypeFlags.Unlocked);
            IContextProperties localContextProperties = _properties().CreateContextProperties();
            IContextInfo localContextInfo = _properties().CreateContextInfo("Attribute");
            localContextInfo.Purpose = ContextPurpose.Information;
            // The attribute name is only used in the description text, so "href" gives "href
            // attribute"; the display code and name are fixed for every attribute unit.
            localContextInfo.Description = $"{attribute} attribute";
            localContextInfo.DisplayCode = "ATTR";
            localContextInfo.DisplayName = "Attribute";
            localContextProperties.Contexts.Add(localContextInfo);
            localParagraphUnit.Properties.Contexts = localContextProperties;

            // data must not be null, since ForEach is called on it directly; items are appended to
            // Source in list order.
            data.ForEach(localParagraphUnit.Source.Add);

            return localParagraphUnit;
        }

        public virtual IParagraphUnit CreateSubParagraphUnitForContextType(List<IAbstractMarkupData> data, string contextType, string description)
        {
            IParagraphUnit localParagraphUnit = _itemsFactory().CreateParagraphUnit(LockTypeFlags.Unlocked);
            IContextProperties localContextProperties = _properties().CreateContextProperties();
            // Only the description is overwritten here; the purpose and display fields keep
            // whatever the properties factory gave the new context.
            IContextInfo localContextInfo = ContextInfo(contextType);

            localContextInfo.Description = description;

            localContextProperties.Contexts.Add(localContextInfo);
            localParagraphUnit.Properties.Contexts = localContextProperties;

            data.ForEach(localParagraphUnit.Source.Add);

            return localParagraphUnit;
        }

        public virtual IParagraphUnit CreateCustomSubParagraphUnit(ContextData contextData)
        {
            IParagraphUnit localParagraphUnit = _itemsFactory().CreateParagraphUnit(LockTypeFlags.Unlocked);
            IContextProperties localContextProperties = _properties().CreateContextProperties();
            IContextInfo localContextInfo = CreateCustomContextInformation(contextData);
            localContextProperties.Contexts.Add(localContextInfo);
            localParagraphUnit.Properties.Contexts = localContextProperties;
            return localParagraphUnit;
        }

        public virtual IParagraphUnit CreateCustomSubParagraphUnit(IEnumerable<IAbstractMarkupData> data, ContextData contextData)
        {
            // Unlike CreateSubParagraphUnit, a null data sequence is accepted and returns the
            // context-only unit with an empty source.
            IParagraphUnit localParagraphUnit = CreateCustomSubParagraphUnit(contextData);

            if (data == null)
                return localParagraphUnit;

            foreach (IAbstractMarkupData abstractMarkupData in data)
            {
                localParagraphUnit.Source.Add(abstractMarkupData);
            }

            return localParagraphUnit;
        }

        public virtual IParagraphUnit AddCustomContextInformationToSubParagraphUnit(IParagraphUnit paragraphUnit, ContextData contextData)
        {
            IContextInfo localContextInfo = CreateCustomContextInformation(contextData);
            // Requires the unit to already have context properties, as units from the create
            // methods here do; the context is appended to the existing list rather than replacing
            // it, and the same unit instance is returned.
            paragraphUnit.Properties.Contexts.Contexts.Add(localContextInfo);
            return paragraphUnit;
        }

        private IContextInfo CreateCustomContextInformation(ContextData contextData)
        {
            IContextInfo localContextInfo = ContextInfo(contextData.Code);
            // Each custom context gets its own empty formatting group as its default formatting.
            localContextInfo.DefaultFormatting = new FormattingGroup();
            // Description is assigned again two lines below, so its final value is
            // contextData.Description while DisplayName keeps contextData.Name.
            localContextInfo.DisplayName = localContextInfo.Description = contextData.Name;
            localContextInfo.DisplayCode = contextData.Code;
            localContextInfo.Description = contextData.Description;
            localContextInfo.DisplayColor = contextData.Color;
            return localContextInfo;
        }

        public virtual IParagraphUnit CreateParagraphUnit()
        {
            IParagraphUnit localParagraphUnit = _itemsFactory().CreateParagraphUnit(LockTypeFlags.Unlocked);
            IContextProperties localContextProperties = _properties().CreateContextProperties();
            IContextInfo localContextInfo = _properties().CreateContextInfo("LocationDetails");
            // The single LocationDetails context is marked with the Location purpose; no
            // description or display fields are set.
            localContextInfo.Purpose = ContextPurpose.Location;
            localContextProperties.Contexts.Add(localContextInfo);
            localParagraphUnit.Properties.Contexts = localContextProperties;
            return localParagraphUnit;
        }

        public virtual IParagraphUnit CreateStructureParagraphUnit(int subParagraphUnitCount = 0)
        {
            // Locked with the Structure flag instead of Unlocked, and the expected number of sub
            // paragraph units is stored as string metadata, so a count of 3 is saved as "3".
            IParagraphUnit localParagraphUnit = _itemsFactory().CreateParagraphUnit(LockTypeFlags.Structure);
            IContextProperties localContextProperties = _properties().CreateContextProperties();
            IContextInfo localContextInfo = _properties().CreateContextInfo("StructureParagraphUnit");
            localContextInfo.SetMetaData("SubParagraphUnitCount", Convert.ToString(subParagraphUnitCount));
            localContextProperties.Contexts.Add(localContextInfo);
            localParagraphUnit.Properties.Contexts = localContextProperties;
            return localParagraphUnit;
        }

        public virtual IContextProperties ContextProperties()
        {
            return _properties().CreateContextProperties();
        }

        public virtual IContextInfo ContextInfo(string contextType)
        {
            return _properties().CreateContextInfo(contextType);
        }

        public virtual IStructureInfo StructureInfo(IContextInfo contextInfo, bool useDisplayName, IStructureInfo parentStructureInfo)
        {
            IStructureInfo localStructureInfo = _properties().CreateStructureInfo(contextInfo, useDisplayName, parentStructureInfo);
            return localStructureInfo;
        }

        public virtual IFormattingGroup CreateFormatting()
        {
            return _formatting().CreateFormatting();
        }

        public virtual IFormattingItem CreateFormattingItem(string name, string value)
        {
            return _formatting().CreateFormattingItem(name, value);
        }

        public virtual string GetAllTextFromAParagraph(IEnumerable<IAbstractMarkupData> paragraph)
        {
            var paragraphLocalText = new System.Text.StringBuilder();
            foreach (IAbstractMarkupData abstractMarkupData in paragraph)
            {
                // Containers are descended into first, so text inside nested structures such as
                // tag pairs is collected in document order; items that are neither containers nor
                // text add nothing.
                if (abstractMarkupData is IAbstractMarkupDataContainer)
                {
                    paragraphLocalText.Append(GetAllTextFromAParagraph(abstractMarkupData as IAbstractMarkupDataContainer));
                }

                if (abstractMarkupData is IText)
                {
                    // StringBuilder.Append(object) uses the item's ToString, so the collected text
                    // is whatever the IText implementation returns from ToString.
                    paragraphLocalText.Append(abstractMarkupData);
                }
            }

            return paragraphLocalText.ToString();
        }

        #endregion
    }
}
