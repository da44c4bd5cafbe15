/*
 * Sets up the memoQ writer's message bus by taking consumer objects from the container and
 * subscribing their Consume methods to message types. Seven handlers get XmlNodeParsed messages
 * through the helper. Six more each get one found-message type, such as TextFound or CommentFound.
 * Configure has to run before messages are published, or nothing receives them.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Configuration
{
    internal class MemoQWriterMessageBusConfiguration : IMessageBusConfiguration
    {
        private Container _container;
        public MemoQWriterMessageBusConfiguration(Container container)
        {
            _container = container;
        }
        /// <summary>
        /// Each Resolve call happens here, once per Configure call. The delegate is bound to that
        /// resolved instance.
        /// </summary>
        public void Configure(IMessageBus bus)
        {
            // The scope recorder comes from the parser consumers, not the writer ones. It is the
            // only parser-side consumer this bus subscribes.
            RegisterXmlNodeParsedConsumer(bus, _container.Resolve<Infrastructure.Consumers.Parser.ScopeRecorderConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(bus, _container.Resolve<Infrastructure.Consumers.Writer.TranslationUnitWriterConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(bus, _container.Resolve<Infrastructure.Consumers.Writer.AlternativeTranslationConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(bus, _container.Resolve<Infrastructure.Consumers.Writer.SourceSegSourceAndTargetConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(bus, _container.Resolve<Infrastructure.Consumers.Writer.RoutedXmlNodeConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(bus, _container.Resolve<Infrastructure.Consumers.Writer.TranslationUnitEndElementConsumer>().Consume);
            RegisterXmlNodeParsedConsumer(bus, _container.Resolve<Infrastructure.Consumers.Writer.XmlDeclarationConsumer>().Consume);

            bus.RegisterConsumer<TextFound>(_container.Resolve<Infrastructure.Consumers.Writer.TextFoundConsumer>().Consume);
            // SegmentFoundConsumer is unqualified, so it is found through the imported namespaces
            // and not through Infrastructure.Consumers.Writer.
            bus.RegisterConsumer<SegmentFound>(_container.Resolve<SegmentFoundConsumer>().Consume);
            bus.RegisterConsumer<PlaceholderFound>(_container.Resolve<Infrastructure.Consumers.Writer.PlaceholderFoundConsumer>().Consume);
            bus.RegisterConsumer<TagPairFound>(_container.Resolve<Infrastructure.Consumers.Writer.TagPairFoundConsumer>().Consume);
            bus.RegisterConsumer<SubFlowFound>(_container.Resolve<Infrastructure.Consumers.Writer.SubFlowFoundConsumer>().Consume);
            bus.RegisterConsumer<CommentFound>(_container.Resolve<Infrastructure.Consumers.Writer.CommentFoundConsumer>().Consume);
        }

        /// <summary>
        /// Fixing the parameter to Action&lt;XmlNodeParsed&gt; lets each Consume method group
        /// convert, so RegisterConsumer can infer its type argument.
        /// </summary>
        private void RegisterXmlNodeParsedConsumer(IMessageBus bus, System.Action<XmlNodeParsed> action)
        {
            bus.RegisterConsumer(action);
        }
    }
}
