using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration
{
    internal interface IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Each route handles one entity; the list order is the order routes are set up.
        /// </summary>
        List<IRoute<Entity>> Routes();
    }
}
