/*
 * Registers the MemoQ XLIFF filter's parser and writer components in the container on top of what
 * the base registry sets up. Every registration is a factory lambda that runs only when its type
 * is resolved, so a factory may refer to types registered further down. Writer consumers share the
 * resolved `WriterProcessingContext`, `XmlTextWriter` and `ProcessingScope`. Specialized attribute
 * consumers are grouped into lists and handed to `MessageWithRoutedAttributesWriter` instances.
 * The static segment status settings are read at resolve time, so they need to be assigned before
 * anything depending on them is resolved.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Settings;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common.Configuration
{
	using SegmentFoundConsumer = Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer.SegmentFoundConsumer;
	using TargetElementConsumer = Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer.TargetElementConsumer;

	internal class MemoQRegistry : BootRegistry
	{
		/// <summary>
		/// Static and mutable, so every container built from this registry sees the same value. The
		/// factory below reads it lazily, not when `RegisterWith` runs.
		/// </summary>
		public static MemoQSegmentStatusSettings MemoQSegmentStatusSettings { get; set; }

		public override Container Configure()
		{
			// Base registrations are created first, so the MemoQ factories here can resolve the
			// shared infrastructure types they depend on.
			Container c = base.Configure();
			RegisterWith(c);
			return c;
		}

		public void RegisterWith(Container container)
		{
			// Returns whatever the static property holds at the moment of resolution, which is
			// null if it was never assigned.
			container.Register(c => MemoQSegmentStatusSettings);
			
			container.Register(c => new MaxLengthCharsConsumer(c.Resolve<MarkupBuilder>()));
			container.Register(c => new OriginTypeConsumer(c.Resolve<MarkupBuilder>()));
			container.Register(c => new PropagatedConsumer(c.Resolve<MarkupBuilder>()));
			container.Register(c => new PercentConsumer(c.Resolve<MarkupBuilder>()));
			container.Register<IOutputAdapter>(c => new MemoQOutputAdapter(c.Resolve<IFileService>()));
			// This `SegmentFoundConsumer` is the MemoQ writer type chosen by the alias at the top
			// of the namespace. It takes the general `SegmentStatusSettings`, not the MemoQ ones.
			container.Register(c => new SegmentFoundConsumer(c.Resolve<WriterProcessingContext>(), 
				c.Resolve<SegmentStatusSettings>(),
				c.Resolve<MarkupDataEventsPublisher>()));
			container.Register(c => new GenerateMissingTargetElementOnSourceEnd(
				c.Resolve<WriterProcessingContext>(), c.Resolve<MarkupDataEventsPublisher>(), c.Resolve<XmlTextWriter>()));
			// Attributes of a trans-unit element are routed to three consumers in this order:
			// percent, last-changed timestamp, then status. Those consumers are registered below,
			// which works because resolution is deferred.
			container.Register(c => new TranslationUnitConsumer(c.Resolve<WriterProcessingContext>(),
				new MessageWithRoutedAttributesWriter(c.Resolve<XmlTextWriter>(),
					new List<ISpecializedAttributeConsumer>
					{
						c.Resolve<PercentAttributeSpecializedConsumer>(),
						c.Resolve<LastChangedTimestampAttributeSpecializedConsumer>(),
						c.Resolve<StatusAttributeSpecializedConsumer>()
					})));
			container.Register(c => new PercentAttributeSpecializedConsumer(
				c.Resolve<WriterProcessingContext>(), c.Resolve<XmlTextWriter>()));
			container.Register(c => new LastChangedTimestampAttributeSpecializedConsumer(
				c.Resolve<XmlTextWriter>(), () => c.Resolve<ITimestampProvider>().GetTimestamp()));
			container.Register(c => new StatusAttributeSpecializedConsumer(
				c.Resolve<XmlTextWriter>(), c.Resolve<WriterProcessingContext>(), c.Resolve<MemoQStatusMapper>()));
			container.Register(c => new MatchRateAttributeSpecializedConsumer(
				c.Resolve<WriterProcessingContext>(), c.Resolve<XmlTextWriter>()));
			// `DateTimeTimestampProvider` is the implementation that both timestamp attribute
			// consumers call through this interface.
			container.Register<ITimestampProvider>(c => new DateTimeTimestampProvider());
			container.Register(c => new TimestampAttributeSpecializedConsumer(
				c.Resolve<XmlTextWriter>(), () => c.Resolve<ITimestampProvider>().GetTimestamp()));
			container.Register<ICurrentUsernameProvider>(c => new WindowsIdentityCurrentUsernameProvider());
			container.Register(c => new UsernameAttributeSpecializedConsumer(
				c.Resolve<XmlTextWriter>(), () => c.Resolve<ICurrentUsernameProvider>().GetCurrentUsername()));
			// Shared by `CommitInfoConsumer` and `GenerateMissingCommitInfosConsumer` so both
			// handle match rate, timestamp and username the same way. Each call builds a new list
			// from whatever the container resolves.
			Func<Container, List<ISpecializedAttributeConsumer>> commitInfoConsumers = c => new List<ISpecializedAttributeConsumer>
			{
				c.Resolve<MatchRateAttributeSpecializedConsumer>(),
				c.Resolve<TimestampAttributeSpecializedConsumer>(),
				c.Resolve<UsernameAttributeSpecializedConsumer>()
			};
			container.Register(c => new CommitInfoConsumer(
				new MessageWithRoutedAttributesWriter(c.Resolve<XmlTextWriter>(),
					 commitInfoConsumers(c))));
			container.Register(c => new MemoQCommitInfosElementConsumer(c.Resolve<ParserProcessingContext>(),
				c.Resolve<MarkupBuilder>()));
			container.Register(c => new GenerateMissingCommitInfosConsumer(c.Resolve<WriterProcessingContext>(),
				c.Resolve<ProcessingScope>(),
				commitInfoConsumers(c),
				c.Resolve<FallbackXmlNodeWriter>(), c.Resolve<XmlTextWriter>()));
			container.Register(c => new IgnoreEmptyCommitInfosConsumer(c.Resolve<WriterProcessingContext>(),
				c.Resolve<ProcessingScope>()));
			// The mapper is built from the static settings resolved above. It is shared by the
			// writer's status attribute consumer and the parser's trans-unit status consumer.
			container.Register(c => new MemoQStatusMapper(c.Resolve<MemoQSegmentStatusSettings>()));
			container.Register(c => new MemoQSegmentStatusMappingOnTransUnitConsumer(
				c.Resolve<ParserProcessingContext>(), c.Resolve<MemoQSegmentStatusSettings>(), c.Resolve<MemoQStatusMapper>()));
			container.Register(c => new TargetElementConsumer(c.Resolve<WriterProcessingContext>(),
				c.Resolve<XmlTextWriter>(), c.Resolve<ProcessingScope>()));
			// Each consumer is added to the routed list as its ICanConsume<XmlNodeParsed>; the
			// fallback writer is passed separately from the routed list.
			container.Register(c => new RoutedXmlNodeConsumer(c.Resolve<FallbackXmlNodeWriter>(), 
				new List<ICanConsume<XmlNodeParsed>>
				{
					c.Resolve<TranslationUnitConsumer>(),
					c.Resolve<CommitInfoConsumer>(),
					c.Resolve<SourceSegSourceAndTargetEmptyElementConsumer>(),
					c.Resolve<GenerateMissingTargetElementOnSourceEnd>(),
					c.Resolve<IgnoreSegSourceElement>(),
					c.Resolve<IgnoreNoteElementInTransUnit>(),
					c.Resolve<TargetElementConsumer>(),
					c.Resolve<FileElementConsumer>(),
					c.Resolve<GenerateMissingCommitInfosConsumer>(),
					c.Resolve<IgnoreEmptyCommitInfosConsumer>(),
					c.Resolve<WriteNotesBeforeTransUnitEndElement>()
				}));
			
		}
	}
}
