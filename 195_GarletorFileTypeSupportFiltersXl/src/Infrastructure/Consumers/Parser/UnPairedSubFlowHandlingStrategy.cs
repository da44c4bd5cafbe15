/*
 * Checks each sub element that opens in a trans-unit's target, outside alt-trans, while a paired
 * start tag is current. A key is built from that PairedTagData, and the source is searched for a
 * sub-paragraph with the same key. When none is found, an error naming the trans-unit id is
 * reported and the target is marked invalid.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
	internal class UnPairedSubFlowHandlingStrategy : IConsume<XmlNodeParsed>
	{
		private readonly MarkupBuilder _builder;
		private readonly ParserProcessingContext _context;

		public UnPairedSubFlowHandlingStrategy(ParserProcessingContext context, MarkupBuilder builder)
		{
			_context = context;
			_builder = builder;
		}

		#region IConsume<XmlNodeParsed> Members

		public void Consume(XmlNodeParsed message)
		{
			if (!CanConsume(message))
			{
				return;
			}

			var tagMatching = new SubParagraphUnitKeyGenerator(_context.PairedTagData).TagMatching;
			if (!_builder.SourceContainsSubParagraphWith(tagMatching))
			{
				_builder.MessageReporter.ReportMessage(this, StringResources.File_Parser, ErrorLevel.Error, string.Format(StringResources.SubFlow_HasNoMatchInSource, _context.TranslationUnitId));
				// Once the target is invalid, the check in CanConsume skips later sub elements in
				// it.
				_builder.SetTargetToInvalidState();
			}
		}

		#endregion

		private bool CanConsume(XmlNodeParsed message)
		{
			if (!_context.IsProcessingTransUnit)
			{
				return false;
			}

			if (!_context.IsProcessingTargetSegment)
			{
				return false;
			}

			if (_context.IsProcessingAltTrans)
			{
				return false;
			}

			// A sub without a current start tag has no PairedTagData to build a key from, so it is
			// ignored.
			if (_context.PairedTagData.StartTag == null)
			{
				return false;
			}

			if (message.NodeType != XmlNodeType.Element)
			{
				return false;
			}

			if (!message.Name.Equals("sub", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}

			// This keeps a target that is already invalid from reporting the same error again.
			if (_builder.PropertiesContext.IsInvalidTargetState)
			{
				return false;
			}

			return true;
		}
	}
}
