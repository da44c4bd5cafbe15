/*
 * Registers the filter's services in an Autofac container under their interfaces: one
 * FrameworkContainer, the framework objects fetched from it, and the services that use them. Apart
 * from FrameworkContainer and GarletorFrameworkService, which are single instances, every
 * registration uses Autofac's default lifetime, so each resolve runs the registration anew.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Filters.Xliff2.Services.ContextProperties;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Module = Autofac.Module;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.RegistrationModules
{
	internal class ServicesRegistrationModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);

			// The framework objects are set on the container by the parser or writer; each resolve
			// reads what is set at that moment.
			builder.RegisterType<FrameworkContainer>().As<IFrameworkContainer>().SingleInstance();
			// A component that takes one of these in its constructor keeps the object it got, even
			// if the container's value is replaced later.
			builder.Register(c => c.Resolve<IFrameworkContainer>().Output()).As<IBilingualContentHandler>();
			builder.Register(c => c.Resolve<IFrameworkContainer>().ItemFactory()).As<IDocumentItemFactory>();
			builder.Register(c => c.Resolve<IFrameworkContainer>().PropertiesFactory()).As<IPropertiesFactory>();
			builder.Register(c => c.Resolve<IFrameworkContainer>().FileProperties()).As<IFileProperties>();
			builder.Register(c => c.Resolve<IFrameworkContainer>().MessageReporter()).As<IBilingualContentMessageReporter>();

			// One GarletorFrameworkService is shared by everything resolved from this container.
			builder.RegisterType<GarletorFrameworkService>().As<IGarletorFrameworkService>().SingleInstance();
			// Each dependency asking for one of these services gets its own instance, so they
			// share no state through the container.
			builder.RegisterType<XliffLanguageService>().As<IXliffLanguageService>();
			builder.RegisterType<FileSystemService>().As<IFileSystemService>();
			builder.RegisterType<XliffFileService>().As<IXliffFileService>();
			builder.RegisterType<XliffValidatorService>().As<IXliffValidatorService>();
			builder.RegisterType<FileNotesService>().As<IFileNotesService>();
			builder.RegisterType<TagContentBuilderService>().As<ITagContentBuilderService>();
			builder.RegisterType<XliffElementAttributesService>().As<IXliffElementAttributesService>();
			builder.RegisterType<XliffContainerProcessorService>().As<IXliffContainerProcessorService>();
			builder.RegisterType<ContextInfoBuilderService>().As<IContextInfoBuilderService>();
			builder.RegisterType<ContextInformationService>().As<IContextInformationService>();
			builder.RegisterType<ParagraphUnitOutputService>().As<IParagraphUnitOutputService>();
			builder.RegisterType<ParagraphTextDirectionService>().As<IParagraphTextDirectionService>();
			builder.RegisterType<InheritedXliffAttributesService>().As<IInheritedXliffAttributesService>();

			// Writer-side helpers, registered the same transient way.
			builder.RegisterType<ContextInitializerService>().As<IContextInitializerService>();
			builder.RegisterType<XliffElementBuilder>().As<IXliffElementBuilder>();
			builder.RegisterType<ContentPairCollector>().As<IContentPairCollector>();
			builder.RegisterType<MarkupDataEventsPublisher>().As<IMarkupDataEventsPublisher>();
			builder.RegisterType<WriterService>().As<IWriterService>();
			// Registered only as ICustomValidator; resolving IEnumerable<ICustomValidator> returns
			// it together with any other validator registered under that interface.
			builder.RegisterType<CanResegmentValidator>().As<ICustomValidator>();
		}
	}
}
