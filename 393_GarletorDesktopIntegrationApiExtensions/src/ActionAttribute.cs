/*
 * Marks a class as an action extension. The constructors set only Id and, in the last one,
 * ContextByType; name and description come from the settable base properties.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Declares a plug-in's action.
    /// </summary>
    [ExtensionPointInfo("Actions", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionAttribute : AbstractCommandBarItemAttribute
    {
        public ActionAttribute()
        {
        }

        public ActionAttribute(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Ties the action to a view class, so it belongs to that view rather than to the whole
        /// application.
        /// </summary>
        public ActionAttribute(string id, Type contextByType)
        {
            Id = id;
            ContextByType = contextByType;
        }
    }
}
