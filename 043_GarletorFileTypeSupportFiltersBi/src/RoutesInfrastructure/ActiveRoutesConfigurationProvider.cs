/*
 * Keeps a stack of routes providers that follows the nesting of collection tags. A start tag
 * initializes its provider's routes and makes it the active one. The matching end tag removes it,
 * so the enclosing collection's provider becomes active again. Other entity types leave the stack
 * unchanged.
 */
using System.Collections.Generic;
using System.Globalization;

using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure
{
    internal class ActiveRoutesConfigurationProvider
    {
        private readonly Stack<IRoutesProvider> _routesProviders;
        /// <summary>
        /// Peek throws InvalidOperationException when no start tag has been processed yet or every
        /// one has been closed.
        /// </summary>
        public IRoutesProvider RoutesProvider => _routesProviders.Peek();

        public ActiveRoutesConfigurationProvider()
        {
            _routesProviders = new Stack<IRoutesProvider>();
        }

        public void Process(EntityType entityType, IRoutesProvider routesProvider)
        {
            if (entityType == EntityType.CollectionStartTag)
            {
                routesProvider.InitializeRoutes();
                _routesProviders.Push(routesProvider);
            }
            else if (entityType == EntityType.CollectionEndTag)
            {
                // The provider is popped before the check, so on a mismatch it is already gone
                // when the exception is thrown; only types are compared, not instances.
                var topRoutes = _routesProviders.Pop();

                if (topRoutes.GetType() != routesProvider.GetType())
                {
                    throw new MismatchConfigurationTypeException(
                        string.Format(CultureInfo.InvariantCulture,
                            "The current routes on the stack are different than the ones supplied. Expected {0}, received {1}",
                            topRoutes.GetType(), routesProvider.GetType()));
                }
            }
        }
    }

    public class MismatchConfigurationTypeException : FileTypeSupportException
    {
        public MismatchConfigurationTypeException(string message) : base(message)
        {
        }
    }
}
