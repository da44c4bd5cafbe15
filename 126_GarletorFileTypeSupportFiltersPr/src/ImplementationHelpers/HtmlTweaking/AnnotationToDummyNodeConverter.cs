/*
 * Turns encoded segment annotations inside text nodes into separate marker nodes. Convert walks
 * the element tree depth-first and hands each text child to SplitOnAnnotations. That method cuts
 * the text at each encoded GARLETOR/ … /GARLETOR span and returns plain text pieces mixed with
 * SegmentMarkerDummyNode markers, or null when the text holds no encoded opening delimiter. Both
 * delimiters are matched in their encoded form, computed once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Xslt;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking
{
	public class AnnotationToDummyNodeConverter
	{
		private readonly IAnnotationTranscoder _transcoder;

		private readonly string _garletorSlashEncoded;
		private readonly string _slashGarletorEncoded;

		public AnnotationToDummyNodeConverter(IAnnotationTranscoder transcoder)
		{
			_transcoder = transcoder;
			_garletorSlashEncoded = transcoder.Encode("GARLETOR/");
			_slashGarletorEncoded = transcoder.Encode("/GARLETOR");
		}
		
		public void Convert(HtmlNode node, HtmlDocument ownerDocument)
		{
			if (node is HtmlTextNode)
			{
				// Only because of how we recurse
				throw new ArgumentException("This method should not be called directly on text nodes.", nameof(node));
			}
			
			// The index moves by hand. An unchanged text node advances it by one, and a split text
			// node advances it past every inserted replacement so those nodes are not revisited.
			// An element child is recursed into and then stepped over.
			for (int childIndex = 0; childIndex < node.ChildNodes.Count;)
			{
				var child = node.ChildNodes[childIndex];

				if (child is HtmlTextNode textNode)
				{
					var replacementNodes = SplitOnAnnotations(textNode.Text, ownerDocument);
					if (replacementNodes == null)
					{
						++childIndex;
						continue;
					}
							
					node.ChildNodes.RemoveAt(childIndex);
					foreach (var replacementNode in replacementNodes)
					{
						node.ChildNodes.Insert(childIndex, replacementNode);
						++childIndex;
					}
				}
				else
				{
					Convert(child, ownerDocument);
					++childIndex;
				}
			}
		}

		private List<HtmlNode> SplitOnAnnotations(string text, HtmlDocument owner)
		{
			if (!text.Contains(_garletorSlashEncoded))
			{
				return null;
			}

			var nodes = new List<HtmlNode>();
			
			int currentStart = 0;
			while (true)
			{
				int beginIndex = text.IndexOf(_garletorSlashEncoded, currentStart, StringComparison.Ordinal);
				int endIndex = text.IndexOf(_slashGarletorEncoded, beginIndex + _garletorSlashEncoded.Length, StringComparison.Ordinal);
				// A begin delimiter with no end after it stops the scan, and the text from
				// currentStart on becomes one trailing text node.
				if (beginIndex == -1 || endIndex == -1)
				{
					break;
				}

				if (beginIndex > currentStart)
				{
					nodes.Add(owner.CreateTextNode(text.Substring(currentStart, beginIndex - currentStart)));
				}
				
				string beginCodeWithoutPrefix = text.Substring(beginIndex + _garletorSlashEncoded.Length, endIndex - (beginIndex + _garletorSlashEncoded.Length));
                string decodedInnerText = _transcoder.Decode(beginCodeWithoutPrefix);
                // When Decode returns null, the span yields no node, so its characters drop out. A
                // decoded value "-/p1DELIMITER4" gives an end marker with id "p1DELIMITER4", while
                // "p1DELIMITER4" alone gives a start marker.
                if (decodedInnerText != null)
                {
                   bool isEnd = decodedInnerText.StartsWith("-/", StringComparison.Ordinal);
                   string id = isEnd ? decodedInnerText.Substring(2) : decodedInnerText;
                   nodes.Add(new SegmentMarkerDummyNode(owner, id, isEnd));
                }
				
				currentStart = endIndex + _slashGarletorEncoded.Length;
			}
			
			if (currentStart < text.Length)
			{
				nodes.Add(owner.CreateTextNode(text.Substring(currentStart, text.Length - currentStart)));
			}
			
			return nodes;
		}
	}
}
