/*
 * Registers factories for the user-shapes parsing types, each resolving its dependencies from the
 * container passed in. The two configuration classes receive that container itself, so they
 * resolve their routes only when first asked.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes
{
	internal static class UserShapesRegistrar
	{
		public static void Register(Core.Infrastructure.Container container)
		{
			container.Register(c => new UserShapesReferenceRoute(c.Resolve<DrawingContext>(), c.Resolve<ChartsContext>(), c.Resolve<Core.Relationships.RelationshipsFileProcessor>(), c.Resolve<UserShapesParser>(), c.Resolve<IllustrationHyperlinkLocator>()));
			// UserShapesDispatchRoute and UserShapesParser resolve these configurations, so they
			// must stay registered alongside them.
			container.Register(c => new UserShapesDispatchConfiguration(c));
			container.Register(c => new UserShapesDispatcherConfiguration(c));
			container.Register(c => new UserShapesDispatchRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>(), c.Resolve<UserShapesDispatchConfiguration>()));
			container.Register(c => new UserShapesParser(c.Resolve<Core.Services.IFileService>(), c.Resolve<Core.Parser.DispatchingParserService>(), c.Resolve<UserShapesDispatcherConfiguration>(), c.Resolve<Core.Parser.ProgressTracking.ProgressTracker>()));
		}
	}
}
