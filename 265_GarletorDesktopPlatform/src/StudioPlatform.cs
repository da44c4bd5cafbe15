using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Static entry point to the running application, for code the container does not create.
	/// </summary>
	public static class StudioPlatform
	{
		/// <summary>
		/// The application, from the container the platform module registered it in.
		/// </summary>
		public static IStudio Studio => StudioPluginManager.Resolve<IStudio>();
	}
}
