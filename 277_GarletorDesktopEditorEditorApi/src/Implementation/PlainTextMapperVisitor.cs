using System;
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// Node visitor that creates a plain text representation of the nodes and keeps the mapping
	/// </summary>
	public class PlainTextMapperVisitor : INodeVisitor
	{
		/// <summary>
		/// Column index mapping in the plain text
		/// </summary>
		private class PlainTextRange
		{
			/// <summary>
			/// Both bounds are inclusive character indexes in the plain text.
			/// </summary>
			private int _StartIndex;
			private int _EndIndex;

			public PlainTextRange(int startIndex, int endIndex)
			{
				_StartIndex = startIndex;
				_EndIndex = endIndex;
			}

			public int StartIndex
			{
				get { return _StartIndex; }
				set { _StartIndex = value; }
			}

			public int EndIndex
			{
				get { return _EndIndex; }
				set { _EndIndex = value; }
			}

			public bool ContainsIndex(int index)
			{
				// Inclusive on both ends, so a one-character range has equal start and end.
				return index >= _StartIndex && index <= _EndIndex;
			}

			public int GetNodeTextOffset(int stringIndex)
			{
				if (ContainsIndex(stringIndex))
				{
					// Example: for a range 10 to 14, index 12 gives offset 2.
					return stringIndex - StartIndex;
				}
				return -1;
			}
		}

		/// <summary>
		/// Plain text to node mapping
		/// </summary>
		private class PlainTextMapping
		{
			private readonly PlainTextRange _PlainTextRange;
			private readonly IAbstractContentNode _ContentNode;

			public PlainTextMapping(PlainTextRange plainTextRange, IAbstractContentNode contentNode)
			{
				_PlainTextRange = plainTextRange;
				_ContentNode = contentNode;
			}

			public PlainTextRange PlainTextRange
			{
				get { return _PlainTextRange; }
			}
			
			public IAbstractContentNode ContentNode
			{
				get { return _ContentNode; }
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PlainTextMapperVisitor()
		{
			// Text and mappings grow together; each mapping records where its node's text landed.
			_text = new StringBuilder();
			_mappingList = new List<PlainTextMapping>();
		}

		private const char SpaceCharacter = ' ';
		private readonly StringBuilder _text;
		private readonly List<PlainTextMapping> _mappingList;

		/// <summary>
		/// Gets the plain text of the mapping
		/// </summary>
		/// <value></value>
		public string PlainText
		{
			get { return _text.ToString(); }
		}

		/// <summary>
		/// Gets the position of the node which matches the plain text at the specified index
		/// </summary>
		/// <param name="stringIndex">The index in the plain text</param>
		public Position GetPosition(int stringIndex)
		{
			Position position = null;
			
			foreach (PlainTextMapping mapping in _mappingList)
			{				
			    // The first mapping containing the index wins; spaces inserted between nodes
			    // belong to no mapping and give null.
			    var offset = mapping.PlainTextRange.GetNodeTextOffset(stringIndex);
			    if (offset != -1)
			    {
			        position = new Position(mapping.ContentNode);					
			    	if (mapping.ContentNode is ITextNode)			    	
			        {						
			            // Only text nodes get a character offset; other nodes are addressed as a
			            // whole.
			            position.TextOffset = offset;			            
			        }
			    	break;
			    }
			}
			return position;
		}

		/// <summary>
		/// Gets a <see cref="IContentRange"/> for a given plain text substring
		/// </summary>
		/// <param name="startIndex">The start character index of the plain text substring</param>
		/// <param name="endIndex">The end character index of the plain text substring</param>
		/// <returns>The <see cref="ContentRange"/></returns>
		/// <exception cref="ArgumentOutOfRangeException">If the ranges are out of bounds</exception>
		public ContentRange GetRangeFromPlainTextOffsets(int startIndex, int endIndex)
		{
			// Both indexes must fall inside the plain text, so an empty text always throws.
			if (startIndex < 0 || startIndex > (_text.Length - 1))
			{
				throw new ArgumentOutOfRangeException("startIndex");
			}

			if (endIndex < 0 || endIndex > (_text.Length - 1))
			{
				throw new ArgumentOutOfRangeException("endIndex");
			}
			Position from = GetPosition(startIndex);
            if (from == null)
            {
                return null;
            }
            Position upto = GetUptoPosition(endIndex);
			if (upto == null)
            {
                return null;
            }
			return new ContentRange(from, upto);
		}

		private Position GetUptoPosition(int endIndex)
		{
			PlainTextMapping mapping = GetMapping(endIndex);
			if (mapping == null)
			{
				return null;
			}
			Position position = null;

			if (mapping.ContentNode is ITextNode)
			{
				// The offset is one past the end index; at a node's last character this leaves the
				// range and falls back to the next node.
				int offset = mapping.PlainTextRange.GetNodeTextOffset(endIndex + 1); // + 1 because the range that is being returned is not inclusive of the end position
				if (offset != -1)
				{
					position = new Position((ITextNode)mapping.ContentNode, offset);					
				}				
			}
			if (position == null)
			{
				// Falls back to the start of the following node, or null if none exists.
				var nodeIterator = new ContentNodeIterator(mapping.ContentNode);
				bool moveNext = nodeIterator.Next();
                if (moveNext)
				{
					position = new Position(nodeIterator.CurrentNode);					
				}
			}
			return position;
		}

		private PlainTextMapping GetMapping(int stringIndex)
		{
			foreach (PlainTextMapping mapping in _mappingList)
			{
				if (mapping.PlainTextRange.ContainsIndex(stringIndex))
				{
					return mapping;
				}
			}
			return null;
		}

		/// <summary>
		/// Visits a text node
		/// </summary>
		/// <param name="node">The text node to visit</param>
		public void VisitTextNode(ITextNode node)
		{
			//add text to plain text and update mapping
			string text = node.Text.Properties.Text;
			AddTextMapping(node, text);
		}

		/// <summary>
		/// Visits a placeholder tag node
		/// </summary>
		/// <param name="node">The placeholder node to visit</param>
		public void VisitPlaceholderTagNode(IPlaceholderTagNode node)
		{
			// A placeholder counts as one space so it holds a place in the offsets.
			string text = SpaceCharacter.ToString();
			AddTextMapping(node, text);
		}

		public void VisitSegmentContainerNode(ISegmentContainerNode node)
		{
			// Container boundaries add an unmapped space so text of neighbouring units does not
			// run together.
			InsertSpace();
		}

		public void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
		{
			InsertSpace();
		}

		public void VisitFileContainerNode(IFileContainerNode node)
		{
			// this is for ensuring that any templated texts on linefeeds and paragraph endings don't get put in 
			// adjacent paragraphs as one big run-together paragraph
			InsertSpace();
		}

		private void InsertSpace()
		{
			//this keeps or ensures that words are always separated by spaces
			_text.Append(SpaceCharacter);
		}

		/// <summary>
		/// Visits a comment container node
		/// </summary>
		/// <param name="node">The comment container node to visit</param>
		public void VisitCommentContainerNode(ICommentContainerNode node)
		{
			//ignore
		}

		/// <summary>
		/// Visits a bookmark node
		/// </summary>
		/// <param name="node">The bookmark node to visit</param>
		public void VisitBookmarkNode(IBookmarkNode node)
		{
			//ignore
		}

		/// <summary>
		/// Visits a document container node
		/// </summary>
		/// <param name="node">The document container node to visit</param>
		public void VisitDocumentContainerNode(IDocumentContainerNode node)
		{
			//ignore
		}

		/// <summary>
		/// Visits a location marker node
		/// </summary>
		/// <param name="node">The location marker node to visit</param>
		public void VisitLocationMarkerNode(ILocationMarkerNode node)
		{
			//ignore
		}

		/// <summary>
		/// Visits a locked content container node
		/// </summary>
		/// <param name="node">The locked content container node to visit</param>
		public void VisitLockedContentContainerNode(ILockedContentContainerNode node)
		{
			//ignore
		}

		/// <summary>
		/// Visits a marker container node
		/// </summary>
		/// <param name="node">The marker container node to visit</param>
		public void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
		{
			//ignore
		}

		/// <summary>
		/// Visits a revision marker node
		/// </summary>
		/// <param name="node">The revision marker node to visit</param>
		public void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
		{
			//ignore
		}

		/// <summary>
		/// Visits a start/end node
		/// </summary>
		/// <param name="node">The start/end node to visit</param>
		public void VisitStartEndNode(IStartEndNode node)
		{
			//ignore
		}

		/// <summary>
		/// Visits a tag pair container node
		/// </summary>
		/// <param name="node">The tag pair container node to visit</param>
		public void VisitTagPairContainerNode(ITagPairContainerNode node)
		{
			//ignore
		}


		private void AddTextMapping(IAbstractContentNode contentNode, string nodeText)
		{
			if (contentNode == null)
			{
				return;	// can't happen
			}
			if (nodeText == null || nodeText.Length == 0)
			{
				return;
			}

			// A separating space is added only when the text so far does not end in one and the
			// new text does not start with one.
			if (_text.Length > 0 && _text[_text.Length - 1] != SpaceCharacter)
			{
				if (!nodeText.StartsWith(Convert.ToString(SpaceCharacter)))
				{
					// Need to insert a space for 'words' to line up properly when node text doesn't start with
					// a space (like in the case of a placeholder, say)
					InsertSpace();
				}
			}

			// The range is recorded after any separator, so the separator stays unmapped.
			int startIndex = _text.Length;
			_text.Append(nodeText);
			int endIndex = _text.Length - 1;

			// the start node to end node range in the plain text that maps to the above text node
			PlainTextRange range = new PlainTextRange(startIndex, endIndex);
			PlainTextMapping mapping = new PlainTextMapping(range, contentNode);
			_mappingList.Add(mapping);
		}
	}
}
