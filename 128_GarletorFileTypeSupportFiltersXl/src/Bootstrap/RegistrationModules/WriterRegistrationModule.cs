/*
 * Registers the writer side in Autofac: the bilingual writer, the bus configurator, the writer
 * contexts and the consumer types the configurator resolves. Consumers are registered as their own
 * types, not under interfaces, since the configurator asks for them by concrete type.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.MessageBus;
using Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Module = Autofac.Module;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.RegistrationModules
{
	internal class WriterRegistrationModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);

			// Transient: each IBilingualWriter resolve gives a new writer, yet all writers from
			// one container share the contexts below.
			builder.RegisterType<Writer.Writer>().As<IBilingualWriter>();
			builder.RegisterType<WriterMessageBusConfigurator>().As<IWriterMessageBusConfigurator>();

			// The contexts are one for the container, so the consumers building a unit share them.
			builder.RegisterType<UnitBuilderContext>().As<IUnitBuilderContext>().SingleInstance();
			// As single instances, whatever state one writing run leaves in these contexts is
			// still there for the next resolve from the same container.
			builder.RegisterType<ClonedTagPairsContext>().As<IClonedTagPairsContext>().SingleInstance();
			builder.RegisterType<FileNotesContext>().As<IFileNotesContext>().SingleInstance();
			builder.RegisterType<UnitNotesContext>().As<IUnitNotesContext>().SingleInstance();
			builder.RegisterType<CustomIdWriterContext>().As<ICustomIdWriterContext>().SingleInstance();
			builder.RegisterType<WriterSettingsContext>().As<IWriterSettingsContext>().SingleInstance();

			// Default lifetime, one new consumer per resolve; a type missing here makes the
			// configurator's Resolve fail when Configure runs.
			builder.RegisterType<SegmentContentPairConsumer>();
			builder.RegisterType<OutOfSegmentContentPairConsumer>();
			builder.RegisterType<FileCommentConsumer>();
			builder.RegisterType<TextConsumer>();
			builder.RegisterType<RevisionMarkerConsumer>();
			builder.RegisterType<CommentMarkerConsumer>();
			builder.RegisterType<PlaceholderCodePointConsumer>();
			builder.RegisterType<PlaceholderStandaloneCodeConsumer>();
			builder.RegisterType<PlaceholderSpanningCodeStartConsumer>();
			builder.RegisterType<PlaceholderSpanningCodeEndConsumer>();
			builder.RegisterType<PlaceholderMarkedSpanStartConsumer>();
			builder.RegisterType<PlaceholderMarkedSpanEndConsumer>();
			builder.RegisterType<TagPairSpanningCodeConsumer>();
			builder.RegisterType<ClonedTagPairSpanningCodeConsumer>();
			builder.RegisterType<TagPairMarkedSpanConsumer>();
			builder.RegisterType<ClonedTagPairMarkedSpanConsumer>();
			builder.RegisterType<CDataTagPairConsumer>();
			builder.RegisterType<UnknownTagPairConsumer>();
		}
	}
}
