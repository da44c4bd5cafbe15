using System;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Places a ribbon group on a ribbon tab.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RibbonGroupLayoutAttribute : AbstractLayoutAttribute
    {
        public RibbonGroupLayoutAttribute()
        {
        }

        public DisplayType DisplayType { get; set; }
    }
}
