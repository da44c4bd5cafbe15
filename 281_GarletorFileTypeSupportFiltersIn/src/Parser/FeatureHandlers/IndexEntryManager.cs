using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Complex;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
	/// <summary>
	/// The topics of the document's index (cTpc in the page index), read as the document is read. A
	/// topic's name and sort order are offered for translation as an index entry. A topic is output
	/// where the text refers to one of its page references (PgRf), together with the topics it is
	/// nested in, and each topic only once; topics no text refers to are output where the index ends.
	/// </summary>
	public class IndexEntryManager
	{
		private readonly List<IndexTopic> openTopics = new List<IndexTopic>();
		private readonly List<IndexTopic> topics = new List<IndexTopic>();
		private readonly Dictionary<IndexTopic, string> topicKeys = new Dictionary<IndexTopic, string>();
		private readonly Dictionary<string, IDictionary<string, IndexTopic>> referencedTopics = new Dictionary<string, IDictionary<string, IndexTopic>>();
		private readonly HashSet<IndexTopic> topicsWithReferences = new HashSet<IndexTopic>();
		private readonly HashSet<string> processedTopics = new HashSet<string>();
		private readonly List<string> levelStyles = new List<string>();

		/// <summary>
		/// Keeps the paragraph styles of the index levels (one to four) from the index options, for the
		/// formatting topics of each level are shown with.
		/// </summary>
		public void ExtractStyles(string tagText)
		{
			levelStyles.Clear();
			foreach (string attribute in new[] { NativeAttributes.IndexLevel1Style, NativeAttributes.IndexLevel2Style, NativeAttributes.IndexLevel3Style, NativeAttributes.IndexLevel4Style })
			{
				levelStyles.Add(StringHelper.AttributeValue(tagText, attribute, false));
			}
		}

		/// <summary>
		/// A topic begins; a topic that is not self-closed holds the topics and references up to its end.
		/// </summary>
		public void StartTopic(IInxParser parser, string tagText)
		{
			string sortOrder = StringHelper.AttributeValue(tagText, NativeAttributes.SortOrder, true) ?? string.Empty;
			var topic = new IndexTopic(StringHelper.AttributeValue(tagText, NativeAttributes.Self, true))
			{
				Header = tagText
			};

			var part = new ParagraphPart();
			part.AddElement(new Text((StringHelper.AttributeValue(tagText, NativeAttributes.Name, true) ?? string.Empty).SepToUnderscore()));
			part.AddElement(new SortOrder(sortOrder.SepToUnderscore()));
			var paragraph = new Paragraph
			{
				ParagraphParts = new List<IParagraphPart> { part },
				Formatting = GetLevelFormatting(parser, openTopics.Count)
			};
			topic.AddParagraph(paragraph);
			topic.Update();

			topics.Add(topic);
			topicKeys[topic] = topic.Id + sortOrder;
			if (!StringHelper.IsClosedTag(tagText))
			{
				openTopics.Add(topic);
			}
		}

		public void CloseTopic()
		{
			if (openTopics.Count > 0)
			{
				openTopics.RemoveLast();
			}
		}

		/// <summary>
		/// A reference inside the open topic. A page reference is what a marker in the text refers to;
		/// cross references to other topics have none.
		/// </summary>
		public void AddReferenceElement(string tagText)
		{
			if (openTopics.Count == 0 || !tagText.StartsWith(NativeTags.IndexPageRefStart, System.StringComparison.Ordinal))
			{
				return;
			}

			string referenceId = StringHelper.AttributeValue(tagText, NativeAttributes.Self, true);
			if (string.IsNullOrEmpty(referenceId))
			{
				return;
			}

			IndexTopic topic = openTopics.Last();
			topic.STof = topic.STof == null ? referenceId : topic.STof + "_" + referenceId;

			var path = new Dictionary<string, IndexTopic>();
			foreach (IndexTopic pathTopic in openTopics)
			{
				path[topicKeys[pathTopic]] = pathTopic;
				topicsWithReferences.Add(pathTopic);
			}

			referencedTopics[referenceId] = path;
		}

		/// <summary>
		/// The topics a marker in the text refers to, from the outermost to the one holding its page
		/// reference, by their keys; null when it refers to none.
		/// </summary>
		public IDictionary<string, IndexTopic> GetIndexEntries(Reference reference)
		{
			IDictionary<string, IndexTopic> path;
			return reference.Self != null && referencedTopics.TryGetValue(reference.Self, out path) ? path : null;
		}

		public bool IsProcessed(string topicKey)
		{
			return processedTopics.Contains(topicKey);
		}

		public void AddToProcessed(string topicKey)
		{
			processedTopics.Add(topicKey);
		}

		/// <summary>
		/// Outputs the topics no marker in the text can reach.
		/// </summary>
		public void OutputNotReferencedEntries(IInxParser parser)
		{
			foreach (IndexTopic topic in topics)
			{
				string key = topicKeys[topic];
				if (!topicsWithReferences.Contains(topic) && !IsProcessed(key))
				{
					AddToProcessed(key);
					topic.Output(parser);
				}
			}
		}

		private IFormattingGroup GetLevelFormatting(IInxParser parser, int level)
		{
			string style = level < levelStyles.Count ? levelStyles[level] : null;
			IFormattingGroup formatting = parser.StyleManager.GetParagraphFormatting(style);
			return formatting == null ? new Framework.Core.Utilities.Formatting.FormattingGroup() : (IFormattingGroup)formatting.Clone();
		}
	}
}
