/*
 * Writes a tag back as XML, either as its stored raw content or rebuilt from its metadata. With
 * metadata, an end element just closes the open element, a start element opens with its attributes
 * and stays open, and any other tag is written whole with its display text. Sub-flow offsets split
 * that text, and a SubFlowFound message is published at each offset so that subscribers can write
 * nested content inside the element before the rest of the text.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
	using System;
	using System.Xml;

	using Garletor.FileTypeSupport.Filters.Xliff.Common;
	using Garletor.FileTypeSupport.Framework.NativeApi;

	internal class XmlNodeFromMetadataWriterService
	{
		private readonly XmlWriter _writer;
		private readonly IMessagePublisher _publisher;

		public XmlNodeFromMetadataWriterService(XmlWriter writer, IMessagePublisher publisher)
		{
			_writer = writer;
			_publisher = publisher;
		}

		public virtual void WriteNode(IAbstractBasicTagProperties properties)
		{
			var wrapper = new MetadataWrapper(properties);
			// Without metadata the tag content is written raw, unescaped, exactly as stored.
			if (wrapper.IsEmpty())
			{
				WriteTagContent(properties);
			}
			else
			{
				WriteTagWithMetadata(wrapper);
			}
		}

		private void WriteTagContent(IAbstractBasicTagProperties properties)
		{
			_writer.WriteRaw(properties.TagContent);
		}

		private void WriteTagWithMetadata(MetadataWrapper metadata)
		{
			if (metadata.IsEndElement())
			{
				WriteEndNode();
				return;
			}

			WriteStartNode(metadata);

			// A start tag leaves the element open for the content that follows, so a later end tag
			// closes it.
			if (metadata.IsStartElement())
			{
				return;
			}

			if (metadata.HasSubOffsets())
			{
				// Offsets must be ascending and within the display text, or Substring throws. With
				// "Hello world" and a single offset 5, "Hello" is written, the sub-flow is
				// published, and then " world" follows.
				var previousEnd = 0;
				foreach (var subFlowLocation in metadata.SubOffsets())
				{
					WriteDisplayTextSequence(metadata, previousEnd, subFlowLocation.Offset);
					_publisher.Publish(new SubFlowFound(subFlowLocation));
					// Same as setting previousEnd to subFlowLocation.Offset.
					previousEnd += subFlowLocation.Offset - previousEnd;
				}
				
				if (metadata.HasDisplayText())
				{
					WriteRemainingDisplayText(metadata, previousEnd);
				}
				
				WriteEndNode();
			}
			else if (metadata.HasDisplayText())
			{
				WriteDisplayText(metadata);
				WriteEndNode();
			}
			else
			{
				WriteEndNode();
			}
		}

		public virtual void WriteStartNode(MetadataWrapper metadata)
		{
			_writer.WriteStartElement(metadata.Prefix(), metadata.LocalName(), metadata.Namespace());
			WriteAttributes(metadata);
		}

		public virtual void WriteEndNode()
		{
			_writer.WriteEndElement();
		}

		private void WriteAttributes(MetadataWrapper metadata)
		{
			foreach (var attributeMetadata in metadata.Collection)
			{
				var key = attributeMetadata.Key;
				var prefixCount = "attribute:".Length;
				// Only keys with the attribute: prefix become attributes, written without a
				// namespace: attribute:id = "7" gives id="7".
				if (!key.StartsWith("attribute:", StringComparison.Ordinal)) continue;
				
				var attributeName = key.Substring(prefixCount);
				var attributeValue = attributeMetadata.Value;
				_writer.WriteAttributeString(attributeName, attributeValue);
			}
		}

		private void WriteDisplayTextSequence(MetadataWrapper metadata, int start, int end)
		{
			var textSequence = metadata.DisplayText().Substring(start, end - start);
			_writer.WriteString(textSequence);
		}

		private void WriteDisplayText(MetadataWrapper metadata)
		{
			var displayText = metadata.DisplayText();
			// Text outside CDATA is escaped by WriteString, while each CDATA section is written
			// raw with its delimiters. For "a<![CDATA[b]]>c", "a" is escaped; cdataStart is 1 and
			// cdataEnd is 11, so nextStart becomes 14 and the 13 characters "<![CDATA[b]]>" go out
			// raw; then "c" is escaped.
			if (displayText.Contains(@"<![CDATA["))
			{
				var nextStart = 0;
				var cdataEndLength = @"]]>".Length;
				do
				{
					// Split the string before and after the CDATA tags.
					var cdataStart = displayText.IndexOf("<![CDATA[", nextStart, StringComparison.Ordinal);
					var cdataEnd = displayText.IndexOf(@"]]>", nextStart, StringComparison.Ordinal);

					// Write the text before the CDATA tag.
					if (cdataStart == -1)
					{
						var lastText = displayText.Substring(nextStart);
						_writer.WriteString(lastText);
						return;
					}
					
					var textSequenceLength = cdataStart - nextStart;
					var textSequence = displayText.Substring(nextStart, textSequenceLength);
					_writer.WriteString(textSequence);

					// Write the text inside the CDATA tags.
					nextStart = cdataEndLength + cdataEnd;
					var cdataSequenceLength = nextStart - cdataStart;
					var cdataSequence = displayText.Substring(cdataStart, cdataSequenceLength);
					_writer.WriteRaw(cdataSequence);
				} while (nextStart < displayText.Length);
			}
			else
			{
				_writer.WriteString(displayText);
			}
		}

		private void WriteRemainingDisplayText(MetadataWrapper metadata, int startIndex)
		{
			var textSequence = metadata.DisplayText().Substring(startIndex);
			_writer.WriteString(textSequence);
		}

		/// <summary>
		/// Raw CDATA delimiters for callers that wrap content themselves; callers must pair the
		/// start with an end.
		/// </summary>
		internal virtual void WriteCDataStart()
		{
			_writer.WriteRaw(@"<![CDATA[");
		}

		internal virtual void WriteCDataEnd()
		{
			_writer.WriteRaw(@"]]>");
		}
	}
}
