using System;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Places a plug-in's item: at a location type, in order, optionally after a separator.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public abstract class AbstractLayoutAttribute : Garletor.Core.PluginFramework.AuxiliaryExtensionAttribute, ILocationAware
    {
        protected AbstractLayoutAttribute()
        {
        }

        protected AbstractLayoutAttribute(Type locationByType)
        {
            LocationByType = locationByType;
        }

        public Type LocationByType { get; set; }

        public uint ZIndex { get; set; }

        public bool IsSeparator { get; set; }

        /// <summary>
        /// The name of this placement, so that the same item can be placed more than once.
        /// </summary>
        public string Name { get; set; }
    }
}
