using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	/// <summary>
	/// Finds the repetitions of a segment in the open document: the segments whose source equals its source, through
	/// an index of the document's segments by source text (built by Initialize, and again after a split, a merge or
	/// a source change). A repetition of the segment just confirmed scores as an exact match (100), with a source
	/// context match when the segments before the two are the same too.
	/// </summary>
	internal class RepetitionsAutopropagationProvider : ISegmentAutopropagater, IAutopropagationProvider
	{
		private readonly ITranslatableDocument _document;
		private readonly IAutopropagateSettings _settings;
		private Dictionary<string, List<Pair<ParagraphUnitId, SegmentId>>> _index;
		private ISegment _confirmedSource;
		private List<ISegment> _confirmedContext;

		public RepetitionsAutopropagationProvider(ITranslatableDocument document, IAutopropagateSettings settings)
		{
			_document = document;
			_settings = settings;
		}

		public void Initialize()
		{
			_index = new Dictionary<string, List<Pair<ParagraphUnitId, SegmentId>>>();
			var target = _document.NativeBilingualDocument?.Target;
			if (target == null)
			{
				return;
			}
			foreach (var node in TranslatableDocument.SegmentContainers(target.RootContainer))
			{
				var source = SourceOf(node);
				if (source == null)
				{
					continue;
				}
				var key = source.ToString();
				if (!_index.TryGetValue(key, out var segments))
				{
					_index[key] = segments = new List<Pair<ParagraphUnitId, SegmentId>>();
				}
				segments.Add(IdOf(node));
			}
		}

		public void SetConfirmedTranslation(ISegmentContainerNode segmentNode, List<ISegmentContainerNode> contextSegmentNodes)
		{
			_confirmedSource = SourceOf(segmentNode);
			_confirmedContext = contextSegmentNodes.Select(SourceOf).ToList();
		}

		/// <summary>
		/// The segments with the segment's source (itself among them), in the document's order: from the first
		/// segment, or from the one after it on and then those before it, as the settings say where propagation
		/// starts.
		/// </summary>
		public IList<Pair<ParagraphUnitId, SegmentId>> GetMatchingSegments(ISegmentContainerNode segmentNode)
		{
			if (_index == null)
			{
				Initialize();
			}
			var source = SourceOf(segmentNode);
			if (source == null || !_index.TryGetValue(source.ToString(), out var repetitions))
			{
				return new List<Pair<ParagraphUnitId, SegmentId>>();
			}
			if (_settings.StartingSegment == AutopropagateStartingSegment.FirstSegment)
			{
				return repetitions.ToList();
			}
			var own = repetitions.IndexOf(IdOf(segmentNode));
			return repetitions.Skip(own + 1).Concat(repetitions.Take(own + 1)).ToList();
		}

		/// <summary>
		/// An exact match when the segment's source equals the confirmed segment's (tags included); null otherwise.
		/// </summary>
		public SearchResult GetAutopropagatedMatchResult(ISegmentContainerNode segmentNode, List<ISegmentContainerNode> contextSegmentNodes)
		{
			var source = SourceOf(segmentNode);
			if (_confirmedSource == null || source == null || !source.Equals(_confirmedSource))
			{
				return null;
			}
			var contextMatch = contextSegmentNodes.Select(SourceOf).SequenceEqual(_confirmedContext);
			return new SearchResult
			{
				ScoringResult = new ScoringResult
				{
					BaseScore = 100,
					TextContextMatch = contextMatch ? TextContextMatch.SourceMatch : TextContextMatch.NoMatch
				}
			};
		}

		public void OnSegmentSplit(ParagraphUnitId paragraphUnitId, SegmentId oldSegmentId, SegmentId[] newSegmentId)
		{
			_index = null;
		}

		public void OnSegmentsMerged(ParagraphUnitId paragraphUnitId, SegmentId[] oldSegmentId, SegmentId newSegmentId)
		{
			_index = null;
		}

		public void OnSegmentSourceContentChanged(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
		{
			_index = null;
		}

		public void Dispose()
		{
			_index = null;
			_confirmedSource = null;
			_confirmedContext = null;
		}

		private static Pair<ParagraphUnitId, SegmentId> IdOf(ISegmentContainerNode node)
		{
			return new Pair<ParagraphUnitId, SegmentId>(node.Segment.ParentParagraphUnit.Properties.ParagraphUnitId, node.Segment.Properties.Id);
		}

		private static ISegment SourceOf(ISegmentContainerNode node)
		{
			return TranslatableDocument.SegmentPairOf(node)?.Source;
		}
	}
}
