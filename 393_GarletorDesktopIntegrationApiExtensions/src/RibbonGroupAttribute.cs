/*
 * Marks a class as a ribbon group extension. The constructors set only Id and, in the last one,
 * ContextByType; where the group appears comes from separate layout attributes.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Declares a plug-in's ribbon group.
    /// </summary>
    [ExtensionPointInfo("Ribbon groups", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RibbonGroupAttribute : AbstractCommandBarItemAttribute
    {
        public RibbonGroupAttribute()
        {
        }

        public RibbonGroupAttribute(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Ties the group to a view class, so it belongs to that view rather than to the whole
        /// application.
        /// </summary>
        public RibbonGroupAttribute(string id, Type contextByType)
        {
            Id = id;
            ContextByType = contextByType;
        }
    }
}
