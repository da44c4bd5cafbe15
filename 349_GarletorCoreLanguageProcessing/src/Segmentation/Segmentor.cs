using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.LanguageProcessing.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.Core.LanguageProcessing.Segmentation
{
	/// <summary>
	/// Splits the source of each paragraph unit that has no segments yet into sentence segments, by
	/// the rules of the document's source language, and gives each a target segment as the
	/// settings say. A target that already has text is split by the target language's rules; when
	/// the two sides give different numbers of sentences, each side becomes one segment. Structure
	/// paragraphs and paragraphs without text stay as they are; the white space between sentences
	/// stays outside the segments. A paragraph wholly inside one tag pair is segmented within it;
	/// other tag pairs are not split.
	/// </summary>
	public class Segmentor : AbstractBilingualContentHandler
	{
		/// <summary>
		/// Stands, in a paragraph's text, for an item that holds text of its own (a tag pair).
		/// </summary>
		private const char ContentItem = '\uFFFC';

		/// <summary>
		/// Stands for an item without text (a placeholder, a marker).
		/// </summary>
		private const char MarkupItem = '\uFFFB';

		private const string Terminators = ".!?\u2026\u3002\uFF01\uFF1F\uFF61\u061F\u0964\u0965";
		private const string FullWidthTerminators = "\u3002\uFF01\uFF1F\uFF61";
		private const string ClosingPunctuation = "\"'\u201D\u2019\u00BB\u203A)]}\u300D\u300F\uFF09\u3011\u3015";

		private readonly IResourceDataAccessorAsync _resourceDataAccessor;
		private LanguageBase _sourceLanguage;
		private LanguageBase _targetLanguage;
		private LanguageResources _sourceResources;
		private LanguageResources _targetResources;
		private long _lastSegmentId;

		public Segmentor(Settings settings)
			: this(settings, null, null)
		{
		}

		public Segmentor(Settings settings, IResourceDataAccessor resourceDataAccessor)
			: this(settings, ResourceDataAccessorAsyncWrapper.GetWrapper(resourceDataAccessor), null)
		{
		}

		/// <summary>
		/// The culture metadata manager may be null: the document's languages say all the rules need.
		/// </summary>
		public Segmentor(Settings settings, IResourceDataAccessorAsync resourceDataAccessor, ICultureMetadataManager cultureMetadataManager)
		{
			Settings = settings ?? throw new ArgumentNullException(nameof(settings));
			_resourceDataAccessor = resourceDataAccessor;
		}

		public Settings Settings { get; }

		public override void Initialize(IDocumentProperties documentInfo)
		{
			_sourceLanguage = documentInfo?.SourceLanguage;
			_targetLanguage = documentInfo?.TargetLanguage;
			_sourceResources = GetResources(_sourceLanguage);
			_targetResources = GetResources(_targetLanguage);
		}

		/// <summary>
		/// Segment ids are numbered anew in each file.
		/// </summary>
		public override void SetFileProperties(IFileProperties fileInfo)
		{
			_lastSegmentId = 0;
		}

		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			if (Settings.Mode != Mode.DoSegmentation || paragraphUnit.IsStructure || HasSegments(paragraphUnit.Source))
				return;

			IParagraph targetParagraph = paragraphUnit.Target;
			bool targetHasText = targetParagraph != null && targetParagraph.AllSubItems.OfType<IText>().Any(t => !string.IsNullOrWhiteSpace(t.Properties?.Text));
			if (targetHasText && Settings.DontSegmentIfTargetExists)
				return;

			IAbstractMarkupDataContainer source = ContentContainer(paragraphUnit.Source);
			string sourceText = TextOf(source);
			List<(int Start, int End)> sourceSpans = FindSentences(sourceText, _sourceResources, UsesBlankAsSentenceSeparator(_sourceLanguage));
			if (sourceSpans.Count == 0)
				return;

			if (targetHasText)
			{
				IAbstractMarkupDataContainer target = ContentContainer(targetParagraph);
				string targetText = TextOf(target);
				List<(int Start, int End)> targetSpans = FindSentences(targetText, _targetResources, UsesBlankAsSentenceSeparator(_targetLanguage));
				if (targetSpans.Count != sourceSpans.Count)
				{
					sourceSpans = Whole(sourceText);
					targetSpans = Whole(targetText);
				}
				List<ISegmentPairProperties> pairProperties = CreatePairProperties(sourceSpans.Count);
				MakeSegments(source, sourceSpans, pairProperties);
				MakeSegments(target, targetSpans, pairProperties);
				return;
			}

			MakeSegments(source, sourceSpans, CreatePairProperties(sourceSpans.Count));
			if (targetParagraph != null)
			{
				// The target takes the source's structure: its tags and the white space between
				// sentences, with a target segment for each source segment.
				targetParagraph.Clear();
				Mirror(paragraphUnit.Source, targetParagraph);
			}
		}

		private LanguageResources GetResources(LanguageBase language)
		{
			return language != null && language.IsValid ? new LanguageResources(new CultureCode(language), _resourceDataAccessor) : null;
		}

		private static bool UsesBlankAsSentenceSeparator(LanguageBase language)
		{
			return language != null && language.IsValid && language.UseBlankAsSentenceSeparator;
		}

		/// <summary>
		/// Whether the paragraph has segments; their numeric ids are noted, so that new segments
		/// of the file are numbered after them.
		/// </summary>
		private bool HasSegments(IParagraph paragraph)
		{
			bool found = false;
			foreach (ISegment segment in paragraph.AllSubItems.OfType<ISegment>())
			{
				found = true;
				long id;
				if (segment.Properties != null && long.TryParse(segment.Properties.Id.Id, out id) && id > _lastSegmentId)
					_lastSegmentId = id;
			}
			return found;
		}

		/// <summary>
		/// The container whose items are segmented: the paragraph, or the tag pair that alone holds
		/// all of its content.
		/// </summary>
		private static IAbstractMarkupDataContainer ContentContainer(IAbstractMarkupDataContainer container)
		{
			while (true)
			{
				List<IAbstractMarkupData> content = container.Where(item => !(item is IText text) || !string.IsNullOrWhiteSpace(text.Properties?.Text)).ToList();
				ITagPair pair = content.Count == 1 ? content[0] as ITagPair : null;
				if (pair == null)
					return container;
				container = pair;
			}
		}

		/// <summary>
		/// The text of the container's items, each non-text item standing as one character: a placeholder
		/// that stands for white space (a line break) as a blank.
		/// </summary>
		private static string TextOf(IAbstractMarkupDataContainer container)
		{
			StringBuilder text = new StringBuilder();
			foreach (IAbstractMarkupData item in container)
				text.Append(item is IText t ? t.Properties?.Text ?? string.Empty : HasText(item) ? ContentItem.ToString() : IsBlank(item) ? " " : MarkupItem.ToString());
			return text.ToString();
		}

		private static bool IsBlank(IAbstractMarkupData item)
		{
			string equivalent = (item as IPlaceholderTag)?.Properties?.TextEquivalent;
			return !string.IsNullOrEmpty(equivalent) && string.IsNullOrWhiteSpace(equivalent);
		}

		private static bool HasText(IAbstractMarkupData item)
		{
			IAbstractMarkupDataContainer container = item as IAbstractMarkupDataContainer;
			return container != null && container.AllSubItems.OfType<IText>().Any(t => !string.IsNullOrWhiteSpace(t.Properties?.Text));
		}

		private static int Length(IAbstractMarkupData item)
		{
			return item is IText text ? (text.Properties?.Text ?? string.Empty).Length : 1;
		}

		/// <summary>
		/// The sentences of the text, without the white space around them.
		/// </summary>
		private static List<(int Start, int End)> FindSentences(string text, LanguageResources resources, bool blankEndsSentence)
		{
			List<(int Start, int End)> spans = new List<(int Start, int End)>();
			int start = 0;
			int i = 0;
			while (i < text.Length)
			{
				int end, next;
				if (EndsSentence(text, i, resources, blankEndsSentence, out end, out next))
				{
					AddSpan(spans, text, start, end);
					start = next;
					i = next;
				}
				else
				{
					i = end;
				}
			}
			AddSpan(spans, text, start, text.Length);
			return spans;
		}

		private static List<(int Start, int End)> Whole(string text)
		{
			List<(int Start, int End)> spans = new List<(int Start, int End)>();
			AddSpan(spans, text, 0, text.Length);
			return spans;
		}

		/// <summary>
		/// Adds the part of the text between start and end, trimmed of white space, when it holds
		/// more than tags and markers.
		/// </summary>
		private static void AddSpan(List<(int Start, int End)> spans, string text, int start, int end)
		{
			while (start < end && char.IsWhiteSpace(text[start]))
				start++;
			while (end > start && char.IsWhiteSpace(text[end - 1]))
				end--;
			for (int i = start; i < end; i++)
			{
				if (text[i] != MarkupItem)
				{
					spans.Add((start, end));
					return;
				}
			}
		}

		/// <summary>
		/// Whether a sentence ends at position i: at a run of sentence-ending marks (with the closing
		/// quotes, brackets and tags after it) that white space and a next sentence follow, or in a
		/// language that writes sentences apart with a blank, at white space. Full-width marks need
		/// no white space after them. A next sentence starts with no lower-case letter, and a single
		/// full stop after an initial, an abbreviation of the language, or a number before one of the
		/// language's ordinal followers ends none. <paramref name="end"/> is where the sentence ends,
		/// or where to look on; <paramref name="next"/> where the next one starts.
		/// </summary>
		private static bool EndsSentence(string text, int i, LanguageResources resources, bool blankEndsSentence, out int end, out int next)
		{
			int n = text.Length;
			char c = text[i];
			end = next = i + 1;
			if (blankEndsSentence && char.IsWhiteSpace(c))
			{
				int k = i;
				while (k < n && char.IsWhiteSpace(text[k]))
					k++;
				end = next = k;
				return k < n;
			}
			if (Terminators.IndexOf(c) < 0)
				return false;

			int j = i;
			while (j < n && Terminators.IndexOf(text[j]) >= 0)
				j++;
			bool fullWidth = FullWidthTerminators.IndexOf(text[j - 1]) >= 0;
			bool singleFullStop = c == '.' && j - i == 1;
			while (j < n && (ClosingPunctuation.IndexOf(text[j]) >= 0 || text[j] == MarkupItem))
				j++;
			end = j;
			int start = j;
			while (start < n && char.IsWhiteSpace(text[start]))
				start++;
			next = start;
			if (start == n || (start == j && !fullWidth) || char.IsLower(text[start]))
				return false;
			return !(singleFullStop && IsWithinSentence(text, i, start, resources));
		}

		private static bool IsWithinSentence(string text, int fullStop, int nextStart, LanguageResources resources)
		{
			int w = fullStop;
			while (w > 0 && (char.IsLetterOrDigit(text[w - 1]) || text[w - 1] == '.'))
				w--;
			string word = text.Substring(w, fullStop - w);
			if (word.Length == 0)
				return false;
			if (word.Length == 1 && char.IsLetter(word[0]))
				return true;
			if (resources == null)
				return false;
			if (resources.Abbreviations.Contains(word + ".") || resources.Abbreviations.Contains(word))
				return true;
			if (!word.All(char.IsDigit))
				return false;
			int e = nextStart;
			while (e < text.Length && char.IsLetter(text[e]))
				e++;
			return e > nextStart && resources.OrdinalFollowers.Contains(text.Substring(nextStart, e - nextStart));
		}

		private List<ISegmentPairProperties> CreatePairProperties(int count)
		{
			List<ISegmentPairProperties> properties = new List<ISegmentPairProperties>();
			for (int i = 0; i < count; i++)
			{
				ISegmentPairProperties pair = ItemFactory.CreateSegmentPairProperties();
				pair.Id = new SegmentId(++_lastSegmentId);
				properties.Add(pair);
			}
			return properties;
		}

		/// <summary>
		/// Puts the items of each span of the container's text into a segment of its own.
		/// </summary>
		private void MakeSegments(IAbstractMarkupDataContainer container, List<(int Start, int End)> spans, List<ISegmentPairProperties> pairProperties)
		{
			foreach (int cut in spans.SelectMany(s => new[] { s.Start, s.End }).Distinct().OrderByDescending(p => p))
				SplitTextAt(container, cut);

			// Every span now starts and ends between items; the item indexes are taken before any
			// item moves, and the spans are moved last to first, so that the indexes hold.
			List<int> starts = new List<int>();
			int position = 0;
			foreach (IAbstractMarkupData item in container)
			{
				starts.Add(position);
				position += Length(item);
			}
			starts.Add(position);
			List<(int First, int Count)> ranges = spans.Select(s => (First: starts.IndexOf(s.Start), Count: starts.IndexOf(s.End) - starts.IndexOf(s.Start))).ToList();
			for (int n = spans.Count - 1; n >= 0; n--)
			{
				ISegment segment = ItemFactory.CreateSegment(pairProperties[n]);
				container.MoveItemsTo(segment, ranges[n].First, ranges[n].Count);
				container.Insert(ranges[n].First, segment);
			}
		}

		/// <summary>
		/// Splits the text item that the position falls within into two.
		/// </summary>
		private void SplitTextAt(IAbstractMarkupDataContainer container, int position)
		{
			int start = 0;
			for (int index = 0; index < container.Count; index++)
			{
				int length = Length(container[index]);
				if (position > start && position < start + length)
				{
					IText text = (IText)container[index];
					string value = text.Properties.Text;
					IText tail = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(value.Substring(position - start)));
					text.Properties.Text = value.Substring(0, position - start);
					container.Insert(index + 1, tail);
					return;
				}
				start += length;
			}
		}

		/// <summary>
		/// Copies the items of the source to the target: a segment as a target segment of the same
		/// pair (empty, or with a copy of the source content), a container holding segments as an
		/// empty copy filled the same way, anything else as a copy.
		/// </summary>
		private void Mirror(IAbstractMarkupDataContainer from, IAbstractMarkupDataContainer to)
		{
			foreach (IAbstractMarkupData item in from)
			{
				ISegment sourceSegment = item as ISegment;
				if (sourceSegment != null)
				{
					ISegment targetSegment = ItemFactory.CreateSegment(sourceSegment.Properties);
					if (Settings.TargetSegmentCreationMode == TargetSegmentCreationMode.CopySource)
					{
						foreach (IAbstractMarkupData content in sourceSegment)
							targetSegment.Add((IAbstractMarkupData)content.Clone());
					}
					to.Add(targetSegment);
					continue;
				}
				IAbstractMarkupData copy = (IAbstractMarkupData)item.Clone();
				IAbstractMarkupDataContainer sourceContainer = item as IAbstractMarkupDataContainer;
				IAbstractMarkupDataContainer copyContainer = copy as IAbstractMarkupDataContainer;
				if (sourceContainer != null && copyContainer != null && sourceContainer.AllSubItems.OfType<ISegment>().Any())
				{
					copyContainer.Clear();
					Mirror(sourceContainer, copyContainer);
				}
				to.Add(copy);
			}
		}
	}
}
