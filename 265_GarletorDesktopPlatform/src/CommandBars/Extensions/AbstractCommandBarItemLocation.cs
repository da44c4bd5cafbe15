using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Common placement data for command bar items; empty strings mean no path and no insert
    /// anchor.
    /// </summary>
    public abstract class AbstractCommandBarItemLocation
    {
        /// <summary>
        /// Internal, so add-ins cannot set the integration location themselves.
        /// </summary>
        internal ILocation IntegrationLocation { get;set;}
        public CustomizationType? CustomizationType { get; set; }
        public bool? IsCustomItem { get; set; }
        public string Path { get; set; } = string.Empty;
        public string InsertBefore { get; set; } = string.Empty;
        public string InsertAfter { get; set; } = string.Empty;

        /// <summary>
        /// The order of a plug-in's item among the plug-in items at its place; higher comes first.
        /// </summary>
        public uint ZIndex { get; set; }

        /// <summary>
        /// True when a separator comes before the item.
        /// </summary>
        public bool IsSeparator { get; set; }
    }
}
