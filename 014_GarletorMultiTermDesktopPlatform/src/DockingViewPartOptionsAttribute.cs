using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// A <see cref="DockingViewPartOptionsAttribute"/> can be attached to a <see cref="ViewPart"/>
	/// in order to configure it, affecting how it is shown within its host <see cref="DockableWindow"/>,
	/// such as consolidating it's toolbar with the IDE's toolbar or saving/restoring its toolbar
	/// location within use profiles. See <see cref="DockingViewPartToolBarLocation"/> for a list of 
	/// available toolbar location options.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DockingViewPartOptionsAttribute : AuxiliaryExtensionAttribute
	{
		/// <summary>
		/// Without an explicit location the toolbar stays in the view part's own toolbar area.
		/// </summary>
		private DockingViewPartToolBarLocation _toolBarLocation =
			DockingViewPartToolBarLocation.ViewPartToolBarArea;

		#region Constructors
		
		/// <summary>
		/// Standard constructor.
		/// </summary>
		public DockingViewPartOptionsAttribute()
		{}

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		/// <param name="toolBarLocation">The desired location of the <see cref="DockingViewPart.Toolbar"/>.</param>
		public DockingViewPartOptionsAttribute(DockingViewPartToolBarLocation toolBarLocation)
		{
			// Routed through the property so the constructor and named-argument usage set the same
			// field.
			ToolBarLocation = toolBarLocation;
		}

		#endregion

		#region Public Interface

		/// <summary>
		/// Specifies where the the <see cref="DockingViewPart.Toolbar"/> is to be located. 
		/// </summary>
		public DockingViewPartToolBarLocation ToolBarLocation
		{
			get { return _toolBarLocation; }
			set { _toolBarLocation = value; }
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Validates that the attribute is correctly attached to an extension type. A
		/// DockingViewPartOptionsAttribute should only be attached to <see cref="ViewPart"/> implementations.
		/// </summary>
		/// <param name="info">The declaring class information.</param>
		/// <param name="context">The validation context.</param> 
		public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
		{
			// Always call validate on the base class (AuxilliaryExtensionAttribute) to do it's self validation.
			base.Validate(info, context);

			// Validate that the declaring class is decorated with the target extension point attribute type
			context.ValidateRequiredExtensionAttributeType(this, typeof (ViewPartAttribute));
		}

		#endregion
	}
}
