/*
 * Registers one factory per slide-parsing component with the container. Each factory takes the
 * container and resolves its own dependencies from it, such as PresentationContext,
 * ContextInfoService and the drawing processors. Some of these dependencies are registered outside
 * this method. SlideContentVisitor combines four processors for illustrations with and without
 * text boxes, groups and graphic frames, and ProcessSlideRoute consumes that visitor.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
	internal static class SlidesRegistrar
	{
		public static void Register(Container container)
		{
			// The configuration receives the container itself rather than its routes, because it
			// resolves them only on the first call to Routes. This breaks the cycle with
			// SlideDispatchRoute on the next line, which needs this configuration.
			container.Register(c => new SlideDispatchConfiguration(c));
			container.Register(c => new SlideDispatchRoute(c.Resolve<SlideDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
			container.Register(c => new SlideRoute(c.Resolve<PowerPointParserContext>(), c.Resolve<PresentationContext>()));
			container.Register(c => new SlideParser(c.Resolve<PresentationContext>(), c.Resolve<SectionContext>(), c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>(), c.Resolve<ProgressTracker>(), c.Resolve<SlideContentLocation.SlideContentLocator>()));
			container.Register(c => new ProcessSlideRoute(c.Resolve<PresentationContext>(), c.Resolve<SlideContentVisitor>()));
			container.Register(c => new SlideContentVisitor(c.Resolve<IllustrationWithTextBoxProcessor>(), c.Resolve<IllustrationWithoutTextBoxProcessor>(), c.Resolve<GroupProcessor>(), c.Resolve<GraphicFrameProcessor>()));
			// The pre- and post-process routes resolve ContextInfoService from the same container.
			// The post route closes the context that the pre route opened.
			container.Register(c => new SlideStructureInfoPreProcessRoute(c.Resolve<ContextInfoService>()));
			container.Register(c => new SlideStructureInfoPostProcessRoute(c.Resolve<ContextInfoService>()));
			container.Register(c => new IdentifySlideLayoutRoute(c.Resolve<PresentationContext>(), c.Resolve<Core.Context.DrawingML.ThemeContext>(), c.Resolve<SlideTemplatesContext>(), c.Resolve<Core.Relationships.RelationshipsFileProcessor>()));
		}
	}
}
