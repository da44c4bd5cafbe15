/*
 * Applies the status gathered at the target start element to the segments built from a target,
 * once the target end element arrives. It locks the segments if required and sets their
 * confirmation level from StudioStatus. It sets their translation origin when a state-qualifier
 * was read. It marks them approved and signed off when the trans-unit is approved but the target
 * had no state attribute. CanConsume checks only the element name and node type.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
	internal class SegmentStatusMappingOnTargetEndElementConsumer : IConsume<XmlNodeParsed>
	{
		private readonly MarkupBuilder _builder;
		private readonly ParserProcessingContext _context;

		public SegmentStatusMappingOnTargetEndElementConsumer (MarkupBuilder builder, ParserProcessingContext context)
		{
			_builder = builder;
			_context = context;
		}

		public void Consume (XmlNodeParsed message)
		{
			if (!CanConsume(message))
			{
				return;
			}

			if (_context.IsSegmentLockingRequiredWhenOpeningFile)
			{
				_builder.SegmentBuilder.AutomaticallyLockSegmentsFromTarget();
			}

			_builder.SegmentBuilder.SetsProperlyConfirmationLevelToAllSegmentsInStudio(_context.StudioStatus);

			// The qualifier is stored only when reading it is enabled, so otherwise this step is
			// skipped.
			if (!string.IsNullOrEmpty(_context.TargetStateQualifierAttribute))
			{
				_builder.SegmentBuilder.SetProperlyTranslationOriginToAllSegmentsInStudio(_context.TargetStateQualifierAttribute);
			}
			SetsAllSegmentsFromTargetToSignedOffState();
		}
		
		private void SetsAllSegmentsFromTargetToSignedOffState ()
		{
			// An explicit state attribute takes precedence; the trans-unit's approval sets
			// segments to signed off only when the target had no state.
			if (_context.TranslationUnitApproved && _context.IsTargetStateAttributeMissing)
			{
				_builder.SegmentBuilder.SetsAllSegmentsToApprovedSignedOff();
			}
		}

		private bool CanConsume (XmlNodeParsed message)
		{
			if (message.NodeType != XmlNodeType.EndElement)
			{
				return false;
			}

			if (!message.Name.Equals("target", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}

			return true;
		}
	}
}
