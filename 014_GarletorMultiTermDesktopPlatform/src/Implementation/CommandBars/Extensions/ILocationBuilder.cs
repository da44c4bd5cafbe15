/*
 * Builds a sequence of location attributes from one extension. TTargetAttribute picks the
 * extension attribute that is read, and TInternalAttribute picks the command bar item location
 * attribute that is produced. The new() constraint lets the builder create TInternalAttribute
 * instances itself.
 */
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
    internal interface ILocationBuilder
    {
        IEnumerable<TInternalAttribute> Build<TInternalAttribute, TTargetAttribute>(IExtension extension)
            where TInternalAttribute : AbstractCommandBarItemLocationAttribute, new()
            where TTargetAttribute : ExtensionAttribute;
    }
}
