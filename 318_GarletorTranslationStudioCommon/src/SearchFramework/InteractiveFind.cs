using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Common.SearchFramework
{
	/// <summary>
	/// Finds the matches of a text, wildcard or regular expression in a range of a document, one at a time: in document
	/// order, or backwards when the range's end comes before its start. Each segment, and each run of content between
	/// segments, is searched on its own, so no match reaches over a segment's boundary.
	/// </summary>
	public class InteractiveFind : IFind
	{
		private readonly bool _backwards;

		/// <summary>
		/// Where the search goes on: the node and the offset in its text (backwards, -1 stands for the end of the node).
		/// </summary>
		private IAbstractContentNode _node;
		private long _offset;

		public InteractiveFind(ContentRange range, IFindProperties properties, string text)
		{
			if (range?.From?.Node == null)
			{
				throw new ArgumentException(StringResources.InteractiveFind_InvalidFromError, nameof(range));
			}
			Range = new ContentRange(range.From, range.Upto ?? new Position());
			Properties = properties;
			Text = text;
			_backwards = Range.Upto.IsBefore(Range.From);
			_node = Range.From.Node;
			_offset = Range.From.TextOffset;
		}

		public ContentRange Range { get; }

		public IFindProperties Properties { get; }

		public string Text { get; }

		public bool Finished { get; private set; }

		public bool MatchFound { get; private set; }

		public ContentRange MatchRange { get; private set; }

		public Match Match { get; private set; }

		public bool NextMatch()
		{
			MatchFound = false;
			MatchRange = null;
			Match = null;
			while (!Finished)
			{
				if (!_backwards && Range.Upto.Node != null && new Position(_node) { TextOffset = _offset }.IsAfter(Range.Upto))
				{
					Finished = true;
					break;
				}

				// The nodes of one segment (or of the content between two segments), from where the search goes on.
				var nodes = new List<IAbstractContentNode>();
				var segment = SegmentOf(_node);
				var node = _node;
				IAbstractContentNode next;
				bool last = false;
				while (true)
				{
					nodes.Add(node);
					next = _backwards ? ContentNodeIterator.GetPreviousContentNode(node) : ContentNodeIterator.GetNextContentNode(node);
					if (node == Range.Upto.Node || next == null)
					{
						last = true;
						break;
					}
					if (SegmentOf(next) != segment)
					{
						break;
					}
					node = next;
				}

				var visitor = new SearchContentVisitor { IsReversed = _backwards };
				foreach (var content in nodes)
				{
					((INode)content).AcceptNodeVisitor(visitor);
				}
				var searchFrom = _offset < 0 ? new Position() : new Position(_node) { TextOffset = _offset };
				visitor.Range = new ContentRange(searchFrom, last || _backwards ? Range.Upto : new Position());

				var match = visitor.Find(Text, Properties);
				var matchRange = match != null && match.Length > 0 ? visitor.FindContainingRange(match.Index, match.Index + match.Length) : null;
				if (matchRange != null)
				{
					MatchFound = true;
					Match = match;
					MatchRange = matchRange;
					var goOnFrom = _backwards ? matchRange.From : matchRange.Upto;
					_node = goOnFrom.Node;
					_offset = goOnFrom.TextOffset;
					return true;
				}

				if (last)
				{
					Finished = true;
				}
				else
				{
					_node = next;
					_offset = _backwards ? -1 : 0;
				}
			}
			return false;
		}

		public void UpdateRangeFrom(Position from)
		{
			if (from?.Node == null)
			{
				throw new ArgumentException(StringResources.InteractiveFind_InvalidFromError, nameof(from));
			}
			Range.From = new Position(from);
			_node = from.Node;
			_offset = from.TextOffset;
			Finished = false;
		}

		public void UpdateRangeUpTo(Position upTo)
		{
			Range.Upto = new Position(upTo);
		}

		private static ISegmentContainerNode SegmentOf(IAbstractNode node)
		{
			for (var parent = node.Parent; parent != null; parent = parent.Parent)
			{
				if (parent is ISegmentContainerNode segment)
				{
					return segment;
				}
			}
			return null;
		}
	}
}
