/*
 * Registers the filter's core components: the sniffer, parser and writer behind the framework
 * interfaces, the Markdig-based parser, the message bus and its configurators, file-system access,
 * and the quick-tag and tag-verification helpers.
 */
using System.IO.Abstractions;
using Autofac;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging.Configuration;
using Garletor.FileTypeSupport.Filters.Markdown.Parser;
using IParser = Garletor.FileTypeSupport.Filters.Markdown.Parser.IParser;
using Garletor.FileTypeSupport.Filters.Markdown.Processors;
using Garletor.FileTypeSupport.Filters.Markdown.QuickTags;
using Garletor.FileTypeSupport.Filters.Markdown.Sniffer;
using Garletor.FileTypeSupport.Filters.Markdown.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Integration.QuickInserts;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Bootstrap.RegistrationModules
{
    internal class MainRegistrationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<MarkdownSniffer>().As<INativeFileSniffer>();
            builder.RegisterType<MarkdownParser>().As<IBilingualParser>();
            builder.RegisterType<MarkdownWriter>().As<IBilingualWriter>();

            // The alias at the top makes IParser mean the filter's own parser interface, so
            // MarkdigParser is bound to that interface and not to any other IParser in the
            // imported namespaces.
            builder.RegisterType<MarkdigParser>().As<IParser>();

            // The bus is a single instance, so the configurators and every component resolved from
            // this container use the same bus.
            builder.RegisterType<InMemoryMessageBus>().As<IMessageBus>().SingleInstance();
            builder.RegisterType<ParserMessageBusConfigurator>();
            builder.RegisterType<WriterMessageBusConfigurator>();

            // Registrations without SingleInstance use Autofac's default lifetime, so each
            // dependent gets its own instance.
            builder.RegisterType<FileSystem>().As<IFileSystem>();

            builder.RegisterType<MarkupDataEventsPublisher>().As<IMarkupDataExtendedVisitor>();

            builder.RegisterType<MarkdownQuickTagBuilder>();

            builder.RegisterType<QuickTagMetadataRepository>();

            builder.RegisterType<QuickInsertDefinitionsManager>().As<IQuickInsertDefinitionsManager>();

            // Registered as a single instance, so every component that resolves it sees the same
            // context.
            builder.RegisterType<MarkdigContext>().SingleInstance();

            builder.RegisterType<TagVerificationVisitor>().As<ITagVerificationVisitor>();
        }
    }
}
