/*
 * Registers the equation parsing types in the container, wiring each route and service to what its
 * constructor needs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Equations
{
    internal static class MathRegistrar
    {
        public static void Register(Container container)
        {
            // It is registered as a single instance so that EquationPlaceholderService and
            // StoreMathEntitiesRoute resolve the same EquationContext and see one entity list.
            container.Register(c => new EquationContext()).AsSingleInstance();

            // The configuration is handed the container itself and resolves its routes from it
            // later.
            container.Register(c => new MathTextDispatchConfiguration(c));
            container.Register(c =>
                new MathTextDispatchRoute(
                    c.Resolve<Core.Services.ActiveDispatchRoutesService>(), c.Resolve<MathTextDispatchConfiguration>()));
            container.Register(c => new MathTextRoute(c.Resolve<EquationPlaceholderService>()));

            container.Register(c => new EquationPlaceholderService(
                c.Resolve<Core.Context.DrawingML.DrawingTextContext>(),
                c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<EquationContext>()));

            container.Register(c => new StoreMathEntitiesRoute(c.Resolve<EquationContext>()));
        }
    }
}
