/*
 * Autofac module that wires the FrameMaker writer. It registers contexts and two formatting
 * services as single instances, and it registers routes, visitors and the other services with no
 * lifetime setting. The run's text writer, message reporter and output file properties are exposed
 * through one shared holder. Load runs these group registrations, then adds the markup dispatcher,
 * the entity writer and the quick-insert manager. Every component resolved from one container gets
 * the same SingleInstance contexts, so state kept in a context is seen by every route in that
 * container.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.EntityUpdaterRoutes;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Bootstrap
{
	internal class FrameMakerWriterModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);
			RegisterContext(builder);
			RegisterRoutesConfigurations(builder);
			RegisterRoutes(builder);
			RegisterGlobalInstances(builder);
			RegisterServices(builder);
			builder.RegisterType<MarkupDataDispatcher>();
			builder.RegisterType<EntityWriter>();
			// Registered under the framework interface, so anything asking for
			// IQuickInsertDefinitionsManager gets a new QuickInsertDefinitionsManager for each
			// dependency.
			builder.RegisterType<FileTypeSupport.Framework.Integration.QuickInserts.QuickInsertDefinitionsManager>()
				.As<FileTypeSupport.Framework.IntegrationApi.QuickInserts.IQuickInsertDefinitionsManager>();
		}

		private void RegisterGlobalInstances(ContainerBuilder builder)
		{
			// There is one holder per container, and the delegates below read from it. Its
			// properties must therefore be assigned before anything that depends on them is
			// resolved.
			builder.RegisterType<GlobalInstancesContainerForWriter>().SingleInstance();
			// The delegate runs on each resolution and returns whatever TextWriter the holder has
			// at that moment. It is registered as TextWriter itself.
			builder.Register(c => c.Resolve<GlobalInstancesContainerForWriter>().TextWriter);
			// Exposed under the framework reporter interface rather than under its concrete type.
			builder.Register(c => c.Resolve<GlobalInstancesContainerForWriter>().MessageReporter).As
				<FileTypeSupport.Framework.BilingualApi.IBilingualContentMessageReporter>();
			builder.Register(c => c.Resolve<GlobalInstancesContainerForWriter>().OutputFileProperties)
				.As<FileTypeSupport.Framework.NativeApi.INativeOutputFileProperties>();
		}

		private void RegisterRoutes(ContainerBuilder builder)
		{
			// Routes get no lifetime setting, so Autofac builds a fresh instance for each
			// dependency that asks for one.
			builder.RegisterType<CopySourceToTargetRoute>();
			builder.RegisterType<WriteParagraphRoute>();
			builder.RegisterType<WriteTextRoute>();
			builder.RegisterType<CfTagPairRoute>();
			builder.RegisterType<QuickInsertTagPairRoute>();
			builder.RegisterType<SpecialCharactersPlaceholderRoute>();
			builder.RegisterType<LanguageUpdateRoute>();
			builder.RegisterType<DirectionUpdateRoute>();
			builder.RegisterType<AlignmentUpdateRoute>();
			builder.RegisterType<AnchoredFramePlaceholderRoute>();
			builder.RegisterType<MarkerPlaceholderFoundRoute>();
			builder.RegisterType<WriteTextLineRoute>();
			builder.RegisterType<UnsupportedContentPlaceholderRoute>();
			builder.RegisterType<FootnotePlaceholderFoundRoute>();
			builder.RegisterType<VariablePlaceholderFoundRoute>();
			builder.RegisterType<SymbolPlaceholderFoundRoute>();
			builder.RegisterType<WriteVariableFormatRoute>();
			builder.RegisterType<WriteFileInfoEntryRoute>();
			builder.RegisterType<WriteAutoNumberDefinitionRoute>();
			builder.RegisterType<WriteMathRoute>();
			builder.RegisterType<SkipDocFileInfoRoute>();
			builder.RegisterType<ElementPlaceholderRoute>();
			builder.RegisterType<TablePlaceholderFoundRoute>();
			builder.RegisterType<ElementTagPairRoute>();
			builder.RegisterType<ConditionalTagPairRoute>();
			builder.RegisterType<WriteElementAffixRoute>();
			builder.RegisterType<WriteEdBannerTextRoute>();
			builder.RegisterType<TextInsetPlaceholderFoundRoute>();
			builder.RegisterType<CrossReferencePlaceholderFoundRoute>();
			builder.RegisterType<WriteCrossReferenceFormatRoute>();
			builder.RegisterType<NtsPlaceholderRoute>();
			// Font routes from the parser's namespace are registered here too. They sit alongside
			// FontParsingContext, which RegisterContext registers as a single instance.
			builder.RegisterType<Writer.Routes.ParsingRoutesForWriter.WriterFontCatalogDispatchRoute>();
			builder.RegisterType<Writer.Routes.ParsingRoutesForWriter.WriterFontDispatchRoute>();
			builder.RegisterType<Parser.Parsing.Formatting.Font.FontInnerEntitiesRoute>();
			builder.RegisterType<Parser.Parsing.Formatting.Font.FontInFontCatalogRoute>();
			builder.RegisterType<Parser.Parsing.Formatting.Font.EndOfFontRoute>();
			builder.RegisterType<WriteObjectAttributeRoute>();
		}

		private void RegisterRoutesConfigurations(ContainerBuilder builder)
		{
			builder.RegisterType<WriterRoutesConfiguration>();
		}

		private void RegisterContext(ContainerBuilder builder)
		{
			// Contexts are single instances: every component that takes one of them receives the
			// same object, so state written by one component is visible to the others.
			builder.RegisterType<ParagraphUnitContext>().SingleInstance();
			builder.RegisterType<FormattingWriterContext>().SingleInstance();
			builder.RegisterType<TextDirectionContext>().SingleInstance();
			builder.RegisterType<LanguageUpdateContext>().SingleInstance();
			builder.RegisterType<Settings.FrameMakerSettingsContext>().SingleInstance();
			builder.RegisterType<AutoNumberDefinitionContext>().SingleInstance();
			builder.RegisterType<ElementAttributeParagraphsContext>().SingleInstance();
			builder.RegisterType<TextInsetWriterContext>().SingleInstance();
			builder.RegisterType<Parser.MifObjectModel.MifObjectModelContext>().SingleInstance();
			builder.RegisterType<Parser.Parsing.Formatting.Font.FontParsingContext>().SingleInstance();
		}

		private void RegisterServices(ContainerBuilder builder)
		{
			// The formatting and font writer services are shared single instances. The remaining
			// services and the visitors are created anew for each dependency.
			builder.RegisterType<FormattingWriterService>().SingleInstance();
			builder.RegisterType<FontWriterService>().SingleInstance();
			builder.RegisterType<Services.FontMappingService>();
			builder.RegisterType<QuickInsertsService>();
			builder.RegisterType<ParagraphPropertiesWriterService>();
			builder.RegisterType<ParagraphTextAndPlaceholderVisitor>();
			builder.RegisterType<ParagraphTextVisitor>();
			builder.RegisterType<MarkerParagraphTextVisitor>();
			builder.RegisterType<ElementsWriterService>();
		}
	}
}
