/*
 * Adds and looks up routes in a provider's dictionary, which is keyed by message type. Routes must
 * already exist, and InitializeRoutes ensures that.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure
{
    internal static class RoutesProviderExtensions
    {
        public static void AddRoute<T>(this IRoutesProvider routesProvider, FilterRoute<T> route)
            where T : IMessage
        {
            if (routesProvider.Routes.TryGetValue(typeof(T), out var filterRoutes))
            {
                // Duplicates are kept and the order of addition is preserved, which sets the order
                // in which Dispatcher tries routes.
                filterRoutes.Add(route);
            }
            else
            {
                routesProvider.Routes.Add(typeof(T), new List<IFilterRoute> { route });
            }
        }

        public static List<IFilterRoute> GetRoutes(this IRoutesProvider routesProvider, Type type)
        {
            if (routesProvider.Routes.TryGetValue(type, out var filterRoutes))
            {
                return filterRoutes;
            }
            else
            {
                // This fallback list is not stored, so adding to it registers nothing; a list that
                // is found is returned live.
                return new List<IFilterRoute>();
            }
        }
    }
}
