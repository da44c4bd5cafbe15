/*
 * Converts one XLIFF segment into a source and a target segment that share a single segment-pair
 * properties object. The id, confirmation level, lock and attributes are set on that object before
 * either segment is created, so both sides see them. The builder context is switched to the
 * source, then to the target, before each side's content is processed. Each side then has its text
 * whitespace-normalized according to the parser settings. A segment that forbids resegmenting also
 * clears that flag for the whole paragraph unit.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Filters.Xliff2.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Localization.Xliff.OM;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
	/// <summary>
	/// A segment of a unit becomes a segment pair: its source and target content go into a source
	/// and a target segment, its state gives the pair its confirmation level (and lock, where the
	/// settings say so), and its attributes are kept with the pair's translation origin for the
	/// writer.
	/// </summary>
	internal class SegmentConsumer : Consumer<XliffElementMessage<Segment>>
	{
		private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly IXliffElementAttributesService _xliffElementAttributesService;
		private readonly IXliffContainerProcessorService _xliffContainerProcessorService;
		private readonly IParserSettingsContext _parserSettingsContext;
		private readonly IWhitespaceNormalizationContext _normalizationContext;

		public SegmentConsumer(IParagraphUnitBuilderContext paragraphUnitBuilderContext, IGarletorFrameworkService garletorFrameworkService,
			IXliffElementAttributesService xliffElementAttributesService, IXliffContainerProcessorService xliffContainerProcessorService,
			IParserSettingsContext parserSettingsContext, IWhitespaceNormalizationContext normalizationContext)
		{
			_paragraphUnitBuilderContext = paragraphUnitBuilderContext;
			_garletorFrameworkService = garletorFrameworkService;
			_xliffElementAttributesService = xliffElementAttributesService;
			_xliffContainerProcessorService = xliffContainerProcessorService;
			_parserSettingsContext = parserSettingsContext;
			_normalizationContext = normalizationContext;
		}

		protected override void Consume(XliffElementMessage<Segment> message)
		{
			var segment = message.XliffElement;
			var properties = _garletorFrameworkService.CreateSegmentPairProperties();
			// Counts only segments already on the source side of the paragraph unit. Ignorables
			// and other markup between them are not counted.
			var segmentCount = _paragraphUnitBuilderContext.CurrentParagraphUnit.Source.OfType<ISegment>().Count();
			// When the segment has no id, or an empty one, its position is used instead. For
			// example, with two segments already present, it becomes "3".
			properties.Id = new SegmentId(string.IsNullOrEmpty(segment.Id) ? (segmentCount + 1).ToString() : segment.Id);
			properties.ConfirmationLevel = _parserSettingsContext.GetMappedStudioState(segment.State);
			// The lock is decided from the mapped confirmation level, so it must run after that
			// level is assigned.
			properties.IsLocked = _parserSettingsContext.ShouldConfirmationLevelBeLocked(properties.ConfirmationLevel);
			_xliffElementAttributesService.SetSegmentAndSourceAndTargetAttributesToMetaDataContainer(segment, properties.TranslationOrigin);
			// The flag is only ever cleared here, never set back to true. One non-resegmentable
			// segment marks the whole unit until InitializeCanResegmentProperties resets it.
			if (!segment.CanResegment)
			{
				_paragraphUnitBuilderContext.CanResegment = false;
			}

			var sourceSegment = _garletorFrameworkService.CreateSegment(properties);
			// Switching before processing makes any nested content from the source land on the
			// source side.
			_paragraphUnitBuilderContext.SwitchToSource();
			_xliffContainerProcessorService.ProcessContentContainer(sourceSegment, segment.Source);
			NormalizeWhitespace(sourceSegment, segment.Source);

			// Uses the same properties object as the source segment, so id, confirmation level and
			// lock are identical on both sides.
			var targetSegment = _garletorFrameworkService.CreateSegment(properties);
			_paragraphUnitBuilderContext.SwitchToTarget();
			if (segment.Target != null)
			{
				_xliffContainerProcessorService.ProcessContentContainer(targetSegment, segment.Target);
				NormalizeWhitespace(targetSegment, segment.Target);
			}
			else
			{
				// With no target in the file, the empty target segment is added directly, so the
				// target side still holds a segment matching the source one.
				_paragraphUnitBuilderContext.AddToCurrentContainer(targetSegment);
			}
		}

		/// <summary>
		/// Collapses runs of whitespace in the segment's text where the settings ask for it and
		/// nothing around the text preserves it.
		/// </summary>
		private void NormalizeWhitespace(ISegment segment, ResourceString resourceString)
		{
			// Normalization runs either always (AlwaysNormalize), or under Normalize only when
			// neither the enclosing context nor this resource string's Space value asks to
			// preserve spaces.
			var whitespaceHandling = _parserSettingsContext.GetWhitespaceHandling();
			var normalize = whitespaceHandling == WhitespaceHandling.AlwaysNormalize ||
				(whitespaceHandling == WhitespaceHandling.Normalize && !_normalizationContext.PreserveSpaces() && resourceString.Space != Preservation.Preserve);
			if (!normalize)
			{
				return;
			}

			// Covers text items at any depth, including those inside tag pairs. Each item is
			// handled on its own, so whitespace on both sides of a tag is not merged into one
			// space.
			foreach (var text in segment.AllSubItems.OfType<IText>())
			{
				// \s+ also matches tabs and line breaks. For example, "a \n\t b" becomes "a b".
				text.Properties.Text = Regex.Replace(text.Properties.Text, @"\s+", " ");
			}
		}
	}
}
