using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Static entry point to the running application, for code the container does not create.
	/// </summary>
	public static class StudioPlatform
	{
		private static IStudio _studio;

		/// <summary>
		/// The application: the one the program's launcher set, else the one from the container the
		/// platform module registered it in.
		/// </summary>
		public static IStudio Studio
		{
			get => _studio ?? StudioPluginManager.Resolve<IStudio>();
			set => _studio = value;
		}
	}
}
