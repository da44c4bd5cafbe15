using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Extension attribute for adding views to Studio.
	/// Decorate a class with the <see cref="ViewAttribute"/> and implement the <see cref="IView"/> class.
	/// </summary>
	[ExtensionPointInfo( "Views" )]
	[System.AttributeUsage( System.AttributeTargets.Class )]
	public sealed class ViewAttribute : ExtensionAttribute
	{
		/// <summary>
		/// Initializes the <see cref="ViewAttribute"/> object.
		/// </summary>
		public ViewAttribute()
			: base() { ShortCut = Keys.None; }

		/// <summary>
		/// Initializes the <see cref="ViewAttribute"/> object.
		/// </summary>
		/// <param name="id">The view ID.</param>
		/// <param name="name">The view name.</param>
		/// <param name="description">The view description.</param>
		public ViewAttribute( string id, string name, string description )
			: base( id, name, description ) {	ShortCut = Keys.None; }

		/// <summary>
		/// Gets or sets the Help Topic ID for the view in its plugin package.
		/// </summary>
		public string HelpTopic { get; set; }

		/// <summary>
		/// Gets or sets the keyboard shortcut for showing the view.
		/// </summary>
		public Keys ShortCut { get; set; }

		/// <summary>
		/// Gets or sets the view that this view should be inserted before.
		/// </summary>
		public string InsertBefore { get; set; }

		/// <summary>
		/// Gets or sets the view that this view should be inserted after.
		/// </summary>
		public string InsertAfter { get; set; }

		/// <summary>
		/// Validates the view attribute.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		public override void Validate( IExtensionAttributeInfo info, IExtensionValidationContext context )
		{
			// The base extension checks run before the interface check, and both report to the
			// same validation context.
			base.Validate( info, context );
			// A class carrying this attribute must implement IView, or the context reports an
			// error. Shortcut, help topic and the insert positions are not checked here.
			context.ValidateRequiredInterface( typeof( IView ) );
		}
	}
}
