/*
 * Wires the memoQ flavour of the XLIFF filter into a dependency container by registering a factory
 * lambda for each service and consumer. Parser-side consumers read memoQ-specific values into the
 * paragraph unit builder. Writer-side consumers emit memoQ attributes and elements through a
 * shared XML text writer. Each lambda receives the container and resolves its dependencies from it
 * only when the lambda runs. Writing converges on a routed XML node consumer that holds a list of
 * specialised node consumers together with a fallback node writer.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Configuration
{
	internal class MemoQRegistry
	{
		/// <summary>
		/// The settings service lambda reads this static property when it runs, so consumers get
		/// whatever value is assigned at resolution time, or null if nothing was ever assigned.
		/// </summary>
		public static MemoQSegmentStatusSettings MemoQSegmentStatusSettings { get; set; }

		public static void RegisterWith(Container container)
		{
			// services
			container.Register(c => MemoQSegmentStatusSettings);

			// xml node received consumers
			container.Register(c => new MaxLengthCharsConsumer(c.Resolve<ParagraphUnitBuilder>()));
			// These three parser consumers follow the same pattern as the max-length consumer:
			// each writes into the paragraph unit builder resolved from the container.
			container.Register(c => new OriginTypeConsumer(c.Resolve<ParagraphUnitBuilder>()));
			container.Register(c => new PropagatedConsumer(c.Resolve<ParagraphUnitBuilder>()));
			container.Register(c => new PercentConsumer(c.Resolve<ParagraphUnitBuilder>()));

			container.Register<IOutputAdapter>(c => new MemoQOutputAdapter(c.Resolve<IFileService>()));

			container.Register(c => new SegmentFoundConsumer(
										c.Resolve<WriterProcessingContext>(),
										c.Resolve<Xliff.Settings.SegmentStatusSettings>(),
										c.Resolve<MarkupDataEventsPublisher>()));
			container.Register(c => new GenerateMissingTargetElementOnSourceEnd(
										c.Resolve<WriterProcessingContext>(),
										c.Resolve<MarkupDataEventsPublisher>(),
										c.Resolve<System.Xml.XmlTextWriter>()));
			// The message writer is built inline rather than registered, so its attribute
			// consumers (percent, last-changed timestamp, status) are fixed by this list; a new
			// trans-unit attribute consumer has to be added here and also registered.
			container.Register(c => new TranslationUnitConsumer(
										c.Resolve<WriterProcessingContext>(),
										new MessageWithRoutedAttributesWriter(c.Resolve<System.Xml.XmlTextWriter>(), new List<ISpecializedAttributeConsumer>
											{
												c.Resolve<PercentAttributeSpecializedConsumer>(),
												c.Resolve<LastChangedTimestampAttributeSpecializedConsumer>(), 
												c.Resolve<StatusAttributeSpecializedConsumer>()
											})));
			container.Register(c => new PercentAttributeSpecializedConsumer(
										c.Resolve<WriterProcessingContext>(),
										c.Resolve<System.Xml.XmlTextWriter>()));
			// The timestamp is passed as a delegate, so the provider is resolved and queried on
			// every call rather than once when the consumer is constructed.
			container.Register(c => new LastChangedTimestampAttributeSpecializedConsumer(
										c.Resolve<System.Xml.XmlTextWriter>(),
										() => c.Resolve<ITimestampProvider>().GetTimestamp()));
			container.Register(c => new StatusAttributeSpecializedConsumer(
										c.Resolve<System.Xml.XmlTextWriter>(),
										c.Resolve<WriterProcessingContext>(),
										c.Resolve<MemoQSegmentStatusSettings>(),
										c.Resolve<MemoQStatusMapper>()));
			container.Register(c => new MatchRateAttributeSpecializedConsumer(
										c.Resolve<WriterProcessingContext>(),
										c.Resolve<System.Xml.XmlTextWriter>()));
			// This provider is registered after the consumers that use it, and that works because
			// their delegates resolve it only when invoked.
			container.Register<ITimestampProvider>(c => new DateTimeTimestampProvider());
			container.Register(c => new TimestampAttributeSpecializedConsumer(
										c.Resolve<System.Xml.XmlTextWriter>(),
										() => c.Resolve<ITimestampProvider>().GetTimestamp()));
			// The username uses the same deferred-delegate pattern and comes from the Windows
			// identity provider registered here.
			container.Register<ICurrentUsernameProvider>(c => new WindowsIdentityCurrentUsernameProvider());
			container.Register(c => new UsernameAttributeSpecializedConsumer(
										c.Resolve<System.Xml.XmlTextWriter>(),
										() => c.Resolve<ICurrentUsernameProvider>().GetCurrentUsername()));

			// This shared factory lets the commit-info writer and the generator of missing commit
			// infos use the same three attribute consumers; each call builds a new list.
			System.Func<Container, List<ISpecializedAttributeConsumer>> commitInfoConsumers = c => new List<ISpecializedAttributeConsumer>
															   {
																   c.Resolve<MatchRateAttributeSpecializedConsumer>(),
																   c.Resolve<TimestampAttributeSpecializedConsumer>(),
																   c.Resolve<UsernameAttributeSpecializedConsumer>()
															   };
			container.Register(c => new CommitInfoConsumer(new MessageWithRoutedAttributesWriter(c.Resolve<System.Xml.XmlTextWriter>(), 
																commitInfoConsumers(c))));

			container.Register(c => new MemoQCommitInfosElementConsumer(
										c.Resolve<ParserProcessingContext>(),
										c.Resolve<ParagraphUnitBuilder>()));
			container.Register(c => new GenerateMissingCommitInfosConsumer(
										c.Resolve<WriterProcessingContext>(),
										c.Resolve<ProcessingScope>(),
										commitInfoConsumers(c),
										c.Resolve<FallbackXmlNodeWriter>(),
										c.Resolve<System.Xml.XmlTextWriter>()));
			container.Register(c => new IgnoreEmptyCommitInfosConsumer(
										c.Resolve<WriterProcessingContext>(),
										c.Resolve<ProcessingScope>()));
			// The mapper is built from the settings service and then resolved by both the status
			// attribute writer and the trans-unit status mapping consumer.
			container.Register<MemoQStatusMapper>(c => new MemoQStatusMapper(c.Resolve<MemoQSegmentStatusSettings>()));
			container.Register(c => new MemoQSegmentStatusMappingOnTransUnitConsumer(
										c.Resolve<ParserProcessingContext>(),
										c.Resolve<MemoQSegmentStatusSettings>(),
										c.Resolve<MemoQStatusMapper>()));
			container.Register(c => new TargetElementConsumer(
										c.Resolve<WriterProcessingContext>(),
										c.Resolve<System.Xml.XmlTextWriter>(),
										c.Resolve<ProcessingScope>()));

			// The routed consumer is given the consumers in the order listed here, plus the
			// fallback writer, for nodes parsed during writing.
			container.Register(c => new RoutedXmlNodeConsumer(
										c.Resolve<WriterProcessingContext>(),
										c.Resolve<FallbackXmlNodeWriter>(),
										new List<ICanConsume<Infrastructure.ParserMessages.XmlNodeParsed>>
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
