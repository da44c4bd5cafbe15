/*
 * Registers the routes and dispatch configurations for master slides. Alternate-content dispatch,
 * choice-tag dispatch and master shape dispatch each pair a route with its configuration and
 * ActiveDispatchRoutesService, and MasterShapeRoute itself works from DrawingContext and
 * SlideContentLocator.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Masters
{
    internal static class MastersRegistrar
    {
        public static void Register(Container container)
        {
            // Configurations receive the container itself, so they can resolve their own routes
            // from it.
            container.Register(c => new MastersAlternateContentDispatchConfiguration(c));

            container.Register(c => new MastersAlternateContentDispatchRoute(
                c.Resolve<MastersAlternateContentDispatchConfiguration>(),
                c.Resolve<ActiveDispatchRoutesService>()));

            // The choice-tag route is registered before its configuration; the lambda reads the
            // configuration only when it runs.
            container.Register(c => new MastersChoiceTagDispatchRoute(
                c.Resolve<MastersChoiceTagDispatchConfiguration>(),
                c.Resolve<ActiveDispatchRoutesService>()));

            container.Register(c => new MastersChoiceTagDispatchConfiguration(c));

            container.Register(c => new MasterShapeRoute(
                c.Resolve<DrawingContext>(),
                c.Resolve<SlideContentLocator>()));

            container.Register(c => new MasterShapeDispatchConfiguration(c));

            container.Register(c => new MasterShapeDispatchRoute(
                c.Resolve<MasterShapeDispatchConfiguration>(),
                c.Resolve<ActiveDispatchRoutesService>()));
        }
    }
}
