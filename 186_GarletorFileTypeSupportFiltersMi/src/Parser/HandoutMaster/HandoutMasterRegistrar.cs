/*
 * Registers container factories for the handout master parser, its dispatcher and dispatch
 * configurations, its routes and its shared context. Each lambda resolves its dependencies only
 * when it is invoked. As a result, the order of these lines does not force a dependency to be
 * registered before the classes that use it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
	internal static class HandoutMasterRegistrar
	{
		public static void Register(Container container)
		{
			// HandoutMasterContext is the only registration here marked AsSingleInstance. Every
			// class that resolves it, HandoutMasterRoute included, therefore shares one instance
			// and its CurrentHandoutMaster.
			container.Register(c => new HandoutMasterContext()).AsSingleInstance();
			container.Register(c => new HandoutMasterRoute(c.Resolve<SlideContentVisitor>(), c.Resolve<HandoutMasterContext>(), c.Resolve<ContextInfoService>()));
			container.Register(c => new HandoutMasterParser(c.Resolve<PresentationContext>(), c.Resolve<HandoutMasterDispatcherConfiguration>(), c.Resolve<IFileService>(), c.Resolve<MasterThemeParser>(), c.Resolve<DispatchingParserService>(), c.Resolve<ProgressTracker>(), c.Resolve<SlideContentLocator>()));
			// These two receive the container itself and do not resolve their routes here.
			// HandoutMasterDispatchConfiguration resolves its routes on first use.
			container.Register(c => new HandoutMasterDispatchConfiguration(container));
			container.Register(c => new HandoutMasterDispatcherConfiguration(container));
			container.Register(c => new HandoutMasterDispatchRoute(c.Resolve<HandoutMasterDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
			container.Register(c => new HandoutMasterShapeDispatchConfiguration(c));
			container.Register(c => new HandoutMasterShapeDispatchRoute(c.Resolve<HandoutMasterShapeDispatchConfiguration>(), c.Resolve<ActiveDispatchRoutesService>()));
			container.Register(c => new HandoutMasterShapeRoute(c.Resolve<DrawingContext>()));
		}
	}
}
