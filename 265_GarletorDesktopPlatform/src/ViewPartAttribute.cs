using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Extension attribute for adding view parts to Studio.
	/// Decorate a class with the <see cref="ViewPartAttribute"/> and implement the <see cref="IViewPart"/> class.
	/// In addition, a ViewPartLocation auxiliary extension attribute must be added to the class.
	/// </summary>
	[ExtensionPointInfo( "View Parts" )]
	[System.AttributeUsage( System.AttributeTargets.Class )]
	public sealed class ViewPartAttribute : ExtensionAttribute
	{
		/// <summary>
		/// Stays null with the parameterless constructor, and nothing in this attribute checks it.
		/// </summary>
		private string _targetViewId;
		private Keys _shortCut;
		/// <summary>
		/// Starts empty rather than null. Because the setter ignores null, the getter never returns
		/// null.
		/// </summary>
		private string _category = "";

		/// <summary>
		/// Initializes the <see cref="ViewPartAttribute"/> object.
		/// </summary>
		public ViewPartAttribute()
			: base() { }

		/// <summary>
		/// Initializes the <see cref="ViewPartAttribute"/> object.
		/// </summary>
		/// <param name="id">The view part ID.</param>
		/// <param name="name">The view part name.</param>
		/// <param name="description">The view description.</param>
		/// <param name="targetViewId">The target view ID.</param>
		public ViewPartAttribute( string id, string name, string description, string targetViewId )
			: base( id, name, description )
		{
			_targetViewId = targetViewId;
		}

		/// <summary>
		/// Gets or sets the target view ID.
		/// </summary>
		public string TargetViewId
		{
			get { return _targetViewId; }
			set { _targetViewId = value; }
		}

		/// <summary>
		/// Gets or sets the keyboard shortcut for toggling the view part.
		/// </summary>
		public Keys ShortCut
		{
			get { return _shortCut; }
			set { _shortCut = value; }
		}

		/// <summary>
		/// Gets or sets the category of the view part.
		/// The view part will appear in a submenu in the View Parts main menu.
		/// </summary>
		[PluginResourceAttribute]
		public string Category
		{
			get { return _category; }
			set
			{
				// Assigning null keeps the previous value instead of clearing it. Assign an empty
				// string to clear the category.
				if ( value != null )
				{
					_category = value;
				}
			}
		}

		/// <summary>
		/// Validates the view part attribute.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		public override void Validate( IExtensionAttributeInfo info, IExtensionValidationContext context )
		{
			base.Validate( info, context );
			// A class carrying this attribute must implement IViewPart. The location requirement
			// is checked by ViewPartLocationAttribute, not here.
			context.ValidateRequiredInterface( typeof( IViewPart ) );
		}
	}
}
