/*
 * Places an action at a location type. The attribute may be applied many times, each a separate
 * placement told apart by Name.
 */
using System;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Places an action in a ribbon group or a menu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ActionLayoutAttribute : AbstractLayoutAttribute
    {
        /// <summary>
        /// With only a type argument, C# picks this overload over the one with defaults, so Name
        /// stays null, not "".
        /// </summary>
        public ActionLayoutAttribute(Type locationByType)
            : base(locationByType)
        {
        }

        /// <summary>
        /// Defaults: order 0, default size, empty name, no separator before the action.
        /// </summary>
        public ActionLayoutAttribute(Type locationByType, uint zIndex = 0, DisplayType displayType = DisplayType.Default, string name = "", bool isSeparator = false)
            : base(locationByType)
        {
            ZIndex = zIndex;
            DisplayType = displayType;
            Name = name;
            IsSeparator = isSeparator;
        }

        public DisplayType DisplayType { get; set; }
    }
}
