/*
 * Writes the start tag of a non-empty target element and its attributes, without its end tag. The
 * full constructor enables state and state-qualifier processing and the xml:lang overwrite. The
 * short one leaves the context and both services null, so the null-conditional calls and the null
 * check skip them and every attribute is written as parsed. CanConsume takes only non-empty target
 * elements and refuses them when IsInScope matches trans-unit, alt-trans and target.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
	internal class TargetElementConsumer : ICanConsume<XmlNodeParsed>, IConsume<XmlNodeParsed>
	{
		private readonly WriterProcessingContext _context;
		private readonly XmlTextWriter _writer;
		private readonly ProcessingScope _processingScope;
		private readonly StateAttributeService _stateAttributeService;
		private readonly StateQualifierAttributeService _stateQualifierAttributeService;

		public TargetElementConsumer(WriterProcessingContext context, XmlTextWriter writer, ProcessingScope processingScope, StateAttributeService stateAttributeService, StateQualifierAttributeService stateQualifierAttributeService)
		{
			_context = context;
			_writer = writer;
			_processingScope = processingScope;
			_stateAttributeService = stateAttributeService;
			_stateQualifierAttributeService = stateQualifierAttributeService;
		}

		/// <summary>
		/// Writes the target's start element as it was, without touching its state or language.
		/// </summary>
		public TargetElementConsumer(ProcessingScope processingScope, XmlTextWriter writer)
		{
			_writer = writer;
			_processingScope = processingScope;
		}

		public void Consume(XmlNodeParsed message)
		{
			_writer.WriteStartElement(message.Prefix, message.LocalName, message.NamespaceURI);
			// With the short constructor both services are null, so these calls do nothing.
			_stateAttributeService?.ProcessStateAttribute(message);
			_stateQualifierAttributeService?.ProcessStateQualifierAttribute(message);
			message.Attributes.ForEach(attribute =>
			{
				// The start tag is still open here, so these attributes attach to the target
				// element.
				_writer.WriteAttributeString(attribute.Prefix, attribute.LocalName, attribute.NamespaceURI, TargetLanguageMustBeOverwriten(attribute) ? _context.TargetLanguage.ToString() : attribute.Value);
			});
		}

		private bool TargetLanguageMustBeOverwriten(XmlNodeAttributeParsed attribute)
		{
			// With the short constructor _context is null, so no attribute is ever overwritten.
			if(_context == null || !_context.OverwriteTargetLanguage) return false;
			if(!_context.IsProcessingTransUnit) return false;
			// The match is ordinal on the qualified name, so "xml:lang" is replaced but "XML:LANG"
			// or a bare "lang" is not.
			return "xml:lang".Equals(attribute.Name, StringComparison.Ordinal);
		}

		public bool CanConsume(XmlNodeParsed message)
		{
			// Empty target elements are rejected here.
			if (message.NodeType != XmlNodeType.Element) return false;
			if (message.IsEmptyElement) return false;
			if (!"target".Equals(message.LocalName, StringComparison.Ordinal)) return false;
			if (_processingScope.IsInScope(new[] { "trans-unit", "alt-trans", "target" })) return false;
			return true;
		}
	}
}
