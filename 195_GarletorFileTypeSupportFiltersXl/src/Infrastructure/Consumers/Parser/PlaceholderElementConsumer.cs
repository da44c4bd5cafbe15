/*
 * Turns ph and it elements inside a trans-unit, outside alt-trans, into placeholder tags. An empty
 * element becomes a tag at once. For a paired element, the start element is saved and a
 * Placeholder container is pushed. The end element then builds the tag from the saved start, using
 * the collected inline text as its display text. Afterwards it clears that text and pops the
 * container. Text and whitespace pass CanConsume only while a placeholder is open, and Consume
 * takes no action on them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
	internal class PlaceholderElementConsumer : IConsume<XmlNodeParsed>
	{
		private readonly List<XmlNodeType> _acceptedNodeTypes;
		/// <summary>
		/// Names are matched with ordinal, case-sensitive equality, unlike the case-insensitive
		/// checks used for group and target.
		/// </summary>
		private readonly List<string> _acceptedPlaceholderNames;
		private readonly ParserProcessingContext _processingContext;
		private readonly MarkupBuilder _builder;
		private readonly GeneralSettings _generalSettings;

		public PlaceholderElementConsumer (ParserProcessingContext processingContext, MarkupBuilder builder, GeneralSettings generalSettings)
		{
			_processingContext = processingContext;
			_builder = builder;
			_generalSettings = generalSettings;

			_acceptedNodeTypes = new List<XmlNodeType>
			{
				XmlNodeType.Element,
				XmlNodeType.Whitespace,
				XmlNodeType.EndElement,
				XmlNodeType.Text
			};

			_acceptedPlaceholderNames = new List<string>
			{
				"ph",
				"it"
			};
		}

		public void Consume (XmlNodeParsed message)
		{
			if (!CanConsume(message))
			{
				return;
			}

			// For example, <ph id="1"/> becomes a tag immediately, with no container pushed and no
			// end element awaited.
			if (message.IsEmptyElement)
			{
				var tagInformation = new TagBuilder(message, false);
				var metadata = tagInformation.BuildMetadata(null);

				_builder.MarkupTagBuilder.AddPlaceholderTag(
					tagInformation.BuildDisplayText(),
					tagInformation.BuildContent(false),
					_generalSettings.GetSegmentationHintForIncludeLeadingTags(),
					metadata);
			}
			else
			{
				if (message.NodeType == XmlNodeType.Element)
				{
					// The pushed container lets CanConsume accept the matching end element and any
					// nodes inside the placeholder.
					_processingContext.ContainerHistory.Push(ContainerType.Placeholder);
					_processingContext.PairedTagData.StartTag = message;
				}
				else if (message.NodeType == XmlNodeType.EndElement)
				{
					// The end element has no attributes, so content and metadata are built from
					// the start tag saved when the element opened.
					var tagInformation = new TagBuilder(_processingContext.PairedTagData.StartTag, false);
					var metadata = tagInformation.BuildMetadata(null);
					var displayText = SetDisplayTextWhenEndElementEncountered(message, metadata);

					_builder.MarkupTagBuilder.AddPlaceholderTag(
						displayText,
						tagInformation.BuildContent(false),
						_generalSettings.GetSegmentationHintForIncludeLeadingTags(),
						metadata);

					// The buffer is cleared so the next paired placeholder starts with no display
					// text; the pop undoes the push made at its start.
					_processingContext.PairedTagData.InlineText.Length = 0;
					_processingContext.ContainerHistory.Pop();
				}
			}
		}

		/// <summary>
		/// For example, &lt;ph&gt;{0}&lt;/ph&gt; sets hasDisplayText "True" and displayText "{0}"
		/// and returns "{0}". &lt;ph&gt;&lt;/ph&gt; sets "False" and "" and falls back to the
		/// element name "ph".
		/// </summary>
		private string SetDisplayTextWhenEndElementEncountered (XmlNodeParsed message, IDictionary<string, string> metadata)
		{
			var inlineText = _processingContext.PairedTagData.InlineText.ToString();
			var hasDisplayText = inlineText.Length > 0;

			metadata["hasDisplayText"] = Convert.ToString(hasDisplayText);
			metadata["displayText"] = inlineText;

			if (!hasDisplayText)
			{
				return message.Name;
			}

			return inlineText;
		}

		private bool CanConsume (XmlNodeParsed message)
		{
			if (!_processingContext.IsProcessingTransUnit)
			{
				return false;
			}

			if (_processingContext.IsProcessingAltTrans)
			{
				return false;
			}

			if (!_processingContext.IsProcessingValid())
			{
				return false;
			}

			if (!_acceptedNodeTypes.Contains(message.NodeType))
			{
				return false;
			}

			// Only start elements may open a placeholder; other node types are accepted only while
			// one is current.
			if (message.NodeType != XmlNodeType.Element && _processingContext.ContainerHistory.Current != ContainerType.Placeholder)
			{
				return false;
			}

			if (message.NodeType == XmlNodeType.Element || message.NodeType == XmlNodeType.EndElement)
			{
				if (!_acceptedPlaceholderNames.Contains(message.Name))
				{
					return false;
				}
			}

			return true;
		}
	}
}
