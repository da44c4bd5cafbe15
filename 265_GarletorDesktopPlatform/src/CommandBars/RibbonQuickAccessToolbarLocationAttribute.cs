using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Defines a placement location for an action that should appear in the ribbon
    /// quick access tool bar. This attribute should be used at the class level of
    /// a class that implements <see cref="IDynamicAction"/> and contains <see cref="DynamicActionAttribute"/>
    /// class level extension attribute.
    /// </summary>
    public sealed class RibbonQuickAccessToolbarLocationAttribute : Garletor.Desktop.Platform.CommandBars.Extensions.AbstractCommandBarItemLocationAttribute, IRibbonCustomizationItem, IActionLocation
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonQuickAccessToolbarLocationAttribute"/> class.
		/// </summary>
		public RibbonQuickAccessToolbarLocationAttribute()
		{
			// The empty defaults keep both values non-null.
			InsertBefore = string.Empty;
			InsertAfter = string.Empty;
		}

		/// <summary>
		/// Gets/sets the id of the item to insert this action before.
		/// </summary>
		public string InsertBefore { get; set; }

		/// <summary>
		/// Gets/sets the id of the action to insert this action after.
		/// </summary>
		public string InsertAfter { get; set; }

		/// <summary>
		/// Gets/sets the customization type.
		/// </summary>
		public CustomizationType? CustomizationType { get; set; }

		/// <summary>
		/// Gets/sets the IsCustomItem setter.
		/// </summary>
		public bool? IsCustomItem { get; set; }

		/// <summary>
		/// Gets/sets the InstanceAvailable setter.
		/// </summary>
		public bool? InstanceAvailable { get; set; }

		/// <summary>
		/// Gets/sets the InstanceName setter.
		/// </summary>
		public string InstanceName { get; set; }
    }
}
