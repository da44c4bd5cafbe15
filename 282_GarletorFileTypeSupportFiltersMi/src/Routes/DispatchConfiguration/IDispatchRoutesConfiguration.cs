using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal interface IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Each action handles one entity; the list order is the order routes are set up.
        /// </summary>
        List<Action<Entity>> Routes();
    }
}
