/*
 * Turns the end of a bpt or bx element inside a trans-unit, outside alt-trans, into a placeholder
 * tag, and readies the parser for the content that follows it. Consume replaces the top
 * container-history entry with PotentialTagPair and records where the placeholder lands in the
 * current container. It builds the placeholder from the collected start tag and any inline text.
 * It then moves the finished PairedTagData onto PairedTagDataHistory and starts a fresh one, so
 * the steps must run in this order because the placeholder reads data that the final step clears.
 */
using System;
using System.Xml;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers
{
	internal class BeginPairedTagEndElementConsumer : IConsume<XmlNodeParsed>
	{
		private readonly ParserProcessingContext _context;
		private readonly MarkupBuilder _builder;
		private readonly GeneralSettings _generalSettings;
		private readonly IList<string> _supportedElements;

		public BeginPairedTagEndElementConsumer(ParserProcessingContext context, MarkupBuilder builder, GeneralSettings generalSettings)
		{
			_context = context;
			_builder = builder;
			_generalSettings = generalSettings;
			// Element names are compared ignoring case, so "BPT" or "Bx" also match.
			_supportedElements = new List<string> {"bpt", "bx"};
		}

		#region IConsume<XmlNodeParsed> Members

		public void Consume(XmlNodeParsed message)
		{
			if (!CanConsume(message))
			{
				return;
			}

			// The top entry is removed first so that the PotentialTagPair pushed after the
			// placeholder takes its place instead of adding a level.
			PopContainerHistory();

			SetFirstTagPosition();

			AddPlaceholderTag();

			PushContainerHistory();

			PushPairedTag();
		}

		#endregion

		private void SetFirstTagPosition()
		{
			// The count is read before the placeholder is added, so with 3 elements already in the
			// container this records 3.
			_context.PairedTagData.FirstTagPosition = _builder.NumberOfElementsInCurrentContainer();
		}

		private void AddPlaceholderTag()
		{
			var tagBuilder = new TagBuilder(_context.PairedTagData.StartTag, false);
			string displayText;
			Dictionary<string, string> metadata;
			// With no inline text the tag builder supplies the display text and gets null for
			// metadata; otherwise the collected text is both shown and passed into the metadata.
			var isInlineTextEmpty = _context.PairedTagData.InlineText.Length == 0;
			if (isInlineTextEmpty)
			{
				displayText = tagBuilder.BuildDisplayText();
				metadata = tagBuilder.BuildMetadata(null);
			}
			else
			{
				displayText = _context.PairedTagData.InlineText.ToString();
				metadata = tagBuilder.BuildMetadata(displayText);
			}
			// The emptiness flag also decides how the tag content is built.
			var content = tagBuilder.BuildContent(isInlineTextEmpty);
			var segmentationHint = _generalSettings.GetSegmentationHintForIncludeLeadingTags();
            _builder.MarkupTagBuilder.AddPlaceholderTag(displayText, content, segmentationHint, metadata);
		}

		private void PushContainerHistory()
		{
			_context.ContainerHistory.Push(ContainerType.PotentialTagPair);
		}

		private void PopContainerHistory()
		{
			_context.ContainerHistory.Pop();
		}

		private void PushPairedTag()
		{
			// The inline text is emptied before the data is stored, so the saved entry keeps no
			// text, and the new PairedTagData serves the next pair.
			_context.PairedTagData.InlineText.Length = 0;
			_context.PairedTagDataHistory.Push(_context.PairedTagData);
			_context.PairedTagData = new PairedTagData();
		}

		private bool CanConsume(XmlNodeParsed message)
		{
			if (!_context.IsProcessingTransUnit)
			{
				return false;
			}

			if (_context.IsProcessingAltTrans)
			{
				return false;
			}

			if (!_context.IsProcessingValid())
			{
				return false;
			}

			if (message.NodeType != XmlNodeType.EndElement)
			{
				return false;
			}

			// Only end elements qualify; the matching start element is not handled here.
			return _supportedElements.Any(name => string.Equals(name, message.Name, StringComparison.OrdinalIgnoreCase));
		}
	}
}
