/*
 * Closes a MIF element in the current markup container, trying three outcomes in turn. If the
 * matching start placeholder is the very last item, it becomes a single self-contained
 * placeholder. Otherwise, if any start placeholder exists, it and everything after it are folded
 * into a tag pair. Failing both, a standalone end placeholder is added. Open formatting containers
 * are closed first, and the last inline formatting is applied again afterwards, so the element
 * markup sits outside formatting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Elements
{
	internal class ProcessElementEndRoute : FilterRoute<ElementEnd>
	{
		private readonly FormattingParserService _formattingParserService;
		private readonly FilterProcessingContext _processingContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly ParaFormattingContext _paraFormattingContext;

		public ProcessElementEndRoute(FormattingParserService formattingParserService, FilterProcessingContext processingContext, GarletorFrameworkService garletorFrameworkService, ParaFormattingContext paraFormattingContext)
		{
			_formattingParserService = formattingParserService;
			_processingContext = processingContext;
			_garletorFrameworkService = garletorFrameworkService;
			_paraFormattingContext = paraFormattingContext;
		}

		protected override bool CanHandle(ElementEnd message)
		{
			return true;
		}

		protected override void Handle(ElementEnd message)
		{
			_formattingParserService.CloseAllOpenFormattingContainers();
			var isHandled = TryOutputSinglePlaceholderForEmptyPair(message);
			if (!isHandled)
			{
				isHandled = TryLookForStartAndConvertToTagPair(message);
			}

			if (!isHandled)
			{
				AddPlaceholder(message);
			}

			_formattingParserService.HandleFontFromParaLine(_paraFormattingContext.LastAppliedInlineFormatting);
		}

		/// <summary>
		/// Covers an element with nothing inside it: the start placeholder must be the container's
		/// last item. Its " position="start"" attribute is removed so it stands for the whole
		/// element, and the end location is stored on it as extra metadata.
		/// </summary>
		private bool TryOutputSinglePlaceholderForEmptyPair(ElementEnd elementEnd)
		{
			var currentMarkupDataCollectionCount = _processingContext.CurrentMarkupContainer.Count;
			if (currentMarkupDataCollectionCount == 0)
			{
				return false;
			}

			// The search uses the tag-content prefix <el position="start". With 4 items and the
			// last start placeholder at index 3, the element is empty; at index 2, one item
			// follows it and this case does not apply.
			var lastStartPlaceholderPosition = _processingContext.GetLastMarkupStartPlaceholderPosition("<el position=\"start\"");
			if (lastStartPlaceholderPosition != currentMarkupDataCollectionCount - 1)
			{
				return false;
			}

			var startPlaceHolder = (IPlaceholderTag)(_processingContext.CurrentMarkupContainer[lastStartPlaceholderPosition]);
			
			startPlaceHolder.Properties.TagContent = startPlaceHolder.Properties.TagContent.Replace(" position=\"start\"", string.Empty);

			startPlaceHolder.Properties.SetMetaData(FilterConstants.Elements.EndElementStartsAtMetadataKey, elementEnd.StartLocation.ToString());

			return true;
		}

		/// <summary>
		/// Returns false when no start placeholder is found, which the code expects as -1. In that
		/// case the end is emitted as a lone placeholder.
		/// </summary>
		private bool TryLookForStartAndConvertToTagPair(ElementEnd elementEnd)
		{
			var lastStartPlaceholderPosition = _processingContext.GetLastMarkupStartPlaceholderPosition("<el position=\"start\"");
			if (lastStartPlaceholderPosition == -1)
			{
				return false;
			}

			var currentMarkupDataCollection = _processingContext.CurrentMarkupContainer;
			var tagPair = CreateTagPair(currentMarkupDataCollection[lastStartPlaceholderPosition] as IPlaceholderTag, elementEnd);
			
			// Everything after the start placeholder moves into the tag pair. With 5 items and the
			// start at index 1, the 3 items at indexes 2 to 4 move.
			currentMarkupDataCollection.MoveItemsTo(tagPair, 0, lastStartPlaceholderPosition + 1, currentMarkupDataCollection.Count - lastStartPlaceholderPosition - 1);
			
			// After the move the start placeholder is the last item, so removing it and appending
			// the pair puts the pair where the start placeholder was. In the example, it lands at
			// index 1.
			currentMarkupDataCollection.RemoveAt(lastStartPlaceholderPosition);
			currentMarkupDataCollection.Add(tagPair);

			return true;
		}

		private ITagPair CreateTagPair(IPlaceholderTag startPlaceholder, ElementEnd elementEnd)
		{
			var startTagString = startPlaceholder.Properties.TagContent.Replace(" position=\"start\"", string.Empty);
			// Drops the second-to-last character. If the content ends in "/>", as in <el
			// position="start" value="p"/>, the result is <el value="p">, an opening tag rather
			// than a self-closing one.
			startTagString = startTagString.Remove(startTagString.Length - 2, 1);
			var startTagProperties = _garletorFrameworkService.CreateStartTagProperties(startTagString);
			startTagProperties.DisplayText = startPlaceholder.Properties.DisplayText;
			startTagProperties.SegmentationHint = SegmentationHint.Include;
			// The start tag keeps the placeholder's original StartsAt value, and the end tag gets
			// the element end's location, so both positions survive.
			startTagProperties.SetMetaData(FilterConstants.StartsAtMetadataKey, startPlaceholder.Properties.GetMetaData(FilterConstants.StartsAtMetadataKey));

			var endtagProperties = _garletorFrameworkService.CreateEndTagProperties("</el>");
			endtagProperties.DisplayText = "el";
			endtagProperties.SetMetaData(FilterConstants.StartsAtMetadataKey, elementEnd.StartLocation.ToString());

			return _garletorFrameworkService.CreateTagPair(startTagProperties, endtagProperties);
		}

		/// <summary>
		/// Used when no start placeholder is found in the current container. With Tag p the content
		/// is &lt;el position="end" value="p"/&gt;; with a null or empty Tag it is &lt;el
		/// position="end"/&gt;.
		/// </summary>
		private void AddPlaceholder(ElementEnd elementEnd)
		{
			var tagValue = elementEnd.Tag?.UnescapeFromMif();
			var tagValueSegment = string.IsNullOrEmpty(tagValue) ? string.Empty : string.Format(CultureInfo.InvariantCulture, " value=\"{0}\"", tagValue);
			var tagContent = " position=\"end\"" + tagValueSegment;

			var placeholder = _garletorFrameworkService.CreatePlaceholder(string.Format(CultureInfo.InvariantCulture, "<el{0}/>", tagContent));
			placeholder.Properties.DisplayText = "el";
			placeholder.Properties.SegmentationHint = SegmentationHint.Include;
			placeholder.Properties.SetMetaData(FilterConstants.StartsAtMetadataKey, elementEnd.StartLocation.ToString());

			_processingContext.CurrentMarkupContainer.Add(placeholder);
		}
	}
}
