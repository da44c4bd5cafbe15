using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Specifies an extension point in which to register plugins that are to be triggered on startup.
	/// </summary>
	[ExtensionPointInfo("Startup Extensions", ExtensionPointBehavior.Static)]
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public sealed class StudioStartupExtensionAttribute : ExtensionAttribute
	{
		#region Constructors
		/// <summary>
		/// Standard constructor.
		/// </summary>
		public StudioStartupExtensionAttribute() : base()
		{
		}

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="description"></param>
		public StudioStartupExtensionAttribute(string id, string name, string description): base(id, name, description)
		{
		}
		#endregion Constructors
	}
}
