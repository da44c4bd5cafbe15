using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Extension attribute for subscribing plugin views for activation when the initial studio user interface is shown.
	/// Note that this attribute is not guaranteed to run before the studio is shown, because plugins load after studio
	/// is fully initialized. To avoid race conditions during plugin initialization, views will not be activated at startup
	/// if the active view has already been modified, for example by the <see cref="IView.Activate()"/> method.
	/// Decorate a class with the <see cref="ViewAttribute"/> before using this attribute.
	/// </summary>
	[ExtensionPointInfo( "Activate startup view extensions" )]
	[System.AttributeUsage( System.AttributeTargets.Class )]
	public sealed class StudioStartupActiveViewAttribute : ExtensionAttribute
	{
		/// <summary>
		/// Initializes the <see cref="StudioStartupActiveViewAttribute"/> object.
		/// </summary>
		public StudioStartupActiveViewAttribute()
			: base() { }
	}
}
