/*
 * Shared base for consumers of trans-unit start elements: it does nothing on its own and gives
 * subclasses a name check and a way to pass each attribute to a list of attribute consumers.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
	internal class TranslationUnitConsumerBase : IConsume<XmlNodeParsed>
	{
		private readonly List<IConsume<XmlNodeAttributeParsed>> _attributeConsumers;

		public TranslationUnitConsumerBase(List<IConsume<XmlNodeAttributeParsed>> attributeConsumers)
		{
			_attributeConsumers = attributeConsumers;
		}

		public virtual void Consume(XmlNodeParsed message)
		{
		}

		/// <summary>
		/// Loops consumer by consumer, so 2 consumers and 3 attributes give 6 calls; a null list or
		/// an element without attributes gives none.
		/// </summary>
		protected void RunAttributeConsumers(XmlNodeParsed message)
		{
			if (_attributeConsumers == null)
			{
				return;
			}

			if (!message.HasAttributes)
			{
				return;
			}

			foreach (var attributeConsumer in _attributeConsumers)
			{
				foreach (var attribute in message.Attributes)
				{
					attributeConsumer.Consume(attribute);
				}
			}
		}

		protected bool CanConsume(XmlNodeParsed message)
		{
			// Only start elements named trans-unit, in any letter case, pass.
			if (message.NodeType != XmlNodeType.Element)
			{
				return false;
			}

			if (!message.Name.Equals("trans-unit", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}

			return true;
		}
	}
}
