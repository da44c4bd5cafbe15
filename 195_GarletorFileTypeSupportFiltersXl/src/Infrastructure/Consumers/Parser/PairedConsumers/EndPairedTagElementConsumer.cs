/*
 * Handles the opening of a non-empty ept or ex element inside a trans-unit, but not while an
 * alt-trans is being processed. It takes the pending paired-tag data from the context's history,
 * or a fresh one, and records this element as its end tag together with its attributes and id. It
 * then closes any open potential tag pair and pushes a tag-pair container. The steps must run in
 * this order, because ProcessAttributes writes to the object that SetPairedTagData puts in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers
{
	internal class EndPairedTagElementConsumer : IConsume<XmlNodeParsed>
	{
		private readonly ParserProcessingContext _context;
		private readonly IList<string> _supportedElements;

		public EndPairedTagElementConsumer(ParserProcessingContext context)
		{
			_context = context;
			// Names are matched ignoring case, so "EPT" and "Ex" are also consumed.
			_supportedElements = new List<string>{"ept", "ex"};
		}

		public void Consume(XmlNodeParsed message)
		{
			if (!CanConsume(message))
			{
				return;
			}

			// This must come first: it replaces _context.PairedTagData, and the later steps write
			// into the replaced object.
			SetPairedTagData(message);
			ProcessAttributes(message);
			ProcessPotentialTagPair();
			PushContainerType();
		}

		private void ProcessPotentialTagPair()
		{
			// When a potential pair is open, it is popped before TagPair is pushed, so TagPair
			// replaces it rather than stacking above it.
			if (_context.ContainerHistory.Current.Equals(ContainerType.PotentialTagPair))
			{
				PopContainerType();
				SetIfClosingPotentialPairedTag(true);
			}
			else
			{
				SetIfClosingPotentialPairedTag(false);
			}
		}

		private void SetIfClosingPotentialPairedTag(bool closingPotentialPairedTag)
		{
			_context.PairedTagData.ClosesPotentialPairTag = closingPotentialPairedTag;
		}

		private void SetPairedTagData(XmlNodeParsed message)
		{
			// A null from the history starts fresh data, with FirstTagPosition -1 and empty
			// collections.
			_context.PairedTagData = _context.PairedTagDataHistory.Pop() ?? new PairedTagData();
			_context.PairedTagData.EndTag = message;
		}

		private void PopContainerType()
		{
			_context.ContainerHistory.Pop();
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

			if (message.NodeType != System.Xml.XmlNodeType.Element)
			{
				return false;
			}

			if (message.IsEmptyElement)
			{
				return false;
			}

			return _supportedElements.Any(name => string.Equals(name, message.Name, StringComparison.OrdinalIgnoreCase));
		}

		private void PushContainerType()
		{
			_context.ContainerHistory.Push(ContainerType.TagPair);
		}

		private void ProcessAttributes(XmlNodeParsed message)
		{
			// Reset so that values left over from earlier tags do not carry into this end tag.
			// Dictionary.Add throws if an attribute name repeats.
			_context.PairedTagData.EndAttributes = new Dictionary<string, string>();
			_context.PairedTagData.EndId = string.Empty;

			foreach (var attribute in message.Attributes)
			{
				ProcessAttribute(attribute);
			}
		}

		private void ProcessAttribute(XmlNodeAttributeParsed attribute)
		{
			AddAttributeToContext(attribute);
			CheckAttributeForId(attribute);
		}

		private void AddAttributeToContext(XmlNodeAttributeParsed attribute)
		{
			_context.PairedTagData.EndAttributes.Add(attribute.Name, attribute.Value);
		}
		
		private void CheckAttributeForId(XmlNodeAttributeParsed attribute)
		{
			// rid wins over id in either order. With id="3" then rid="1", id sets "3" and rid
			// overwrites it with "1". With rid="1" first, id is skipped because EndId is already
			// set.
			if (attribute.Name.Equals("rid", StringComparison.Ordinal))
			{
				_context.PairedTagData.EndId = attribute.Value;
			}
			if (!string.IsNullOrEmpty(_context.PairedTagData.EndId))
			{
				return;
			}
			if (attribute.Name.Equals("id", StringComparison.Ordinal))
			{
				_context.PairedTagData.EndId = attribute.Value;
			}
		}
	}
}
