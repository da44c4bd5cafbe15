using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
    /// <summary>
    /// Location builder.
    /// </summary>
    internal interface ILocationBuilder
    {
        /// <summary>
        /// Builds the locations for the specified extension.
        /// </summary>
        /// <typeparam name="TInternalAttribute">The type of the internal attribute.</typeparam>
        /// <typeparam name="TTargetAttribute">The type of the target attribute.</typeparam>
        /// <param name="extension">The extension.</param>
        /// <returns>Read-only collection of attributes.</returns>
        IEnumerable<TInternalAttribute> Build<TInternalAttribute, TTargetAttribute>(IExtension extension)
            where TInternalAttribute : AbstractCommandBarItemLocationAttribute, new() 
            where TTargetAttribute : ExtensionAttribute;
    }
}
