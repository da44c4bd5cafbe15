using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Auxiliary extension attribute that is used in combination with the <see cref="ViewPartAttribute"/>.
	/// This attribute specifies the location in the user interface where the view part should be shown.
	/// </summary>
	[System.AttributeUsage( System.AttributeTargets.Class, AllowMultiple = true )]
	public class ViewPartLocationAttribute : AuxiliaryExtensionAttribute
	{
		/// <summary>
		/// Starts empty, which Validate reports as an error. The parameterless constructor
		/// therefore needs TargetViewId set.
		/// </summary>
		private string _targetViewId = string.Empty;

		/// <summary>
		/// Initializes the <see cref="ViewPartLocationAttribute"/> object.
		/// </summary>
		public ViewPartLocationAttribute()
			: base() { }

		/// <summary>
		/// Initializes the <see cref="ViewPartLocationAttribute"/> object.
		/// </summary>
		/// <param name="targetViewId">The target view ID.</param>
		public ViewPartLocationAttribute( string targetViewId )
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
		///Validates the view part location attribute.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		public override void Validate( IExtensionAttributeInfo info, IExtensionValidationContext context )
		{
			base.Validate( info, context );
			// The same class must also carry ViewPartAttribute. AllowMultiple lets one view part
			// name several target views, one attribute each.
			context.ValidateRequiredExtensionAttributeType( this, typeof( ViewPartAttribute ) );
			if ( string.IsNullOrEmpty( TargetViewId ) )
			{
				// Reported under a fixed error code.
				context.ReportError( "ViewPartLocation001", "The 'TargetViewId' property of the 'ViewPartLocation' attribute is null or empty." );
			}
		}
	}
}
