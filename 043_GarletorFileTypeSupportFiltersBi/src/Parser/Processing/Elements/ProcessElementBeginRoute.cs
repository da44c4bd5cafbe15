/*
 * Marks the start of a structured element in the paragraph being built and queues the element's
 * string attributes for later. Handle closes any open formatting containers, adds a start
 * placeholder to the current markup container, hands the last applied inline formatting back to
 * the formatting service, and then queues the attributes. Attributes are not turned into paragraph
 * units here: a push of an element context, the list of matching attributes and a pop are added to
 * postponed processing, in that order.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using System.Linq;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Elements
{
    internal class ProcessElementBeginRoute : FilterRoute<ElementBegin>
    {
        private readonly FormattingParserService _formattingParserService;
        /// <summary>
        /// This field and _filterProcessingContext are both FilterProcessingContext values from
        /// separate constructor parameters; the placeholder is added through this one and postponed
        /// work is queued through the other.
        /// </summary>
        private readonly FilterProcessingContext _processingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ParaFormattingContext _paraFormattingContext;
        private readonly FilterProcessingContext _filterProcessingContext;
        private readonly MifObjectModelProcessingContext _mifObjectModelProcessingContext;

        public ProcessElementBeginRoute(
            FormattingParserService formattingParserService,
            FilterProcessingContext mifParserContext,
            GarletorFrameworkService garletorFrameworkService,
            ParaFormattingContext paraFormattingContext,
            FilterProcessingContext filterProcessingContext,
            MifObjectModelProcessingContext mifObjectModelProcessingContext)
        {
            _formattingParserService = formattingParserService;
            _processingContext = mifParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paraFormattingContext = paraFormattingContext;
            _filterProcessingContext = filterProcessingContext;
            _mifObjectModelProcessingContext = mifObjectModelProcessingContext;
        }

        protected override bool CanHandle(ElementBegin message)
        {
            return true;
        }

        protected override void Handle(ElementBegin message)
        {
            _formattingParserService.CloseAllOpenFormattingContainers();

            AddPlaceholder(message);

            // Called after the placeholder is added, so the inline formatting last applied before
            // the element is given to the formatting service again for the content that follows.
            _formattingParserService.HandleFontFromParaLine(_paraFormattingContext.LastAppliedInlineFormatting);

            ProcessAttributes(message);
        }

        /// <summary>
        /// Adds the MIF tag as placeholder to the processing result.
        /// </summary>
        /// <param name="elementBegin"></param>
        private void AddPlaceholder(ElementBegin elementBegin)
        {
            var unEscapedTag = elementBegin.ETag.UnescapeFromMif();
            // For example, an ETag of Title gives an el placeholder with position start and value
            // Title, and a display text of el Title.
            var valueAttribute = string.Format(
                CultureInfo.InvariantCulture,
                " value=\"{0}\"",
                unEscapedTag);

            var attributes = " position=\"start\"" + valueAttribute;
            var placeholder = _garletorFrameworkService.CreatePlaceholder(string.Format(CultureInfo.InvariantCulture, "<el{0}/>", attributes));
            placeholder.Properties.DisplayText = string.Format(CultureInfo.InvariantCulture, "el {0}", unEscapedTag);
            placeholder.Properties.SegmentationHint = SegmentationHint.Include;

            placeholder.Properties.SetMetaData(FilterConstants.StartsAtMetadataKey, elementBegin.StartLocation.ToString());

            // The placeholder is not output on its own; it becomes part of the content collected
            // in the current markup container.
            _processingContext.CurrentMarkupContainer.Add(placeholder);
        }

        private void ProcessAttributes(ElementBegin message)
        {
            ElementDef elementDefinition;
            // The definition is looked up by the raw ETag, not the unescaped one; an element with
            // no definition has nothing queued.
            if (!_mifObjectModelProcessingContext.ElementDefinitionsByTag.TryGetValue(message.ETag, out elementDefinition))
            {
                return;
            }

            // Keeps only attributes whose names are string attributes in the element definition;
            // other attributes are ignored, and repeated names are all kept.
            List<Attribute> extractableContentAttributes = message.Attributes
                .Where(a => elementDefinition.StringAttributeDefinitionsByName.ContainsKey(a.AttrName))
                .ToList();

            // No matching attributes means nothing is queued, which avoids an empty push and pop
            // pair.
            if (extractableContentAttributes.Count == 0)
            {
                return;
            }

            // The three queued items must stay in this order so the attributes are processed later
            // inside the element context and that context is removed afterwards.
            _filterProcessingContext.AddPostponedProcessing(
                new ContextInfoUpdateDetails(ContextStackAction.Push, _garletorFrameworkService.CreateContextInfo("garletor:element")));

            _filterProcessingContext.AddPostponedProcessing(extractableContentAttributes);

            _filterProcessingContext.AddPostponedProcessing(
                new ContextInfoUpdateDetails(ContextStackAction.Pop, null));
        }
    }
}
