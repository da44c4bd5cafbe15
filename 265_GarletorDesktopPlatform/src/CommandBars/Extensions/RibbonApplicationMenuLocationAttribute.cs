using System;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;

namespace Garletor.Desktop.Platform.CommandBars.Extensions;

/// <summary>
/// Used for identifying a CommandBars ribbon application menu to an action.  It may be used more 
/// than once.  If an action does not specify a location the application ribbon actions view will 
/// be used.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RibbonApplicationMenuLocationAttribute : AbstractCommandBarItemLocationAttribute
{
}
