using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Specifies a plugin ribbon group.
    /// </summary>
    /// <remarks>
    /// <para>Implementations must inherit from <see cref="IPluginRibbonGroup"/> interface.</para>
    /// </remarks>
    [ExtensionPointInfo("Ribbon", ExtensionPointBehavior.Static)]
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class PluginRibbonGroupAttribute : AbstractCommandBarItemAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginRibbonGroupAttribute"/> class.
        /// </summary>
        public PluginRibbonGroupAttribute()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginRibbonGroupAttribute"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        /// <param name="targetCommandBarSiteType">Type of the target command bar site.</param>
        public PluginRibbonGroupAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
            : base(id, name, description, targetCommandBarSiteType)
        {
        }
    }
}
