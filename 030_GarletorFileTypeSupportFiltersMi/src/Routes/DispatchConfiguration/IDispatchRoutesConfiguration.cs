using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration
{
    /// <summary>
    /// A set of routes that handles the entities of one kind of element while it is the active
    /// dispatch configuration.
    /// </summary>
    internal interface IDispatchRoutesConfiguration
    {
        /// <summary>
        /// The routes in the order they are offered each entity.
        /// </summary>
        List<IRoute<Entity>> Routes();
    }
}
