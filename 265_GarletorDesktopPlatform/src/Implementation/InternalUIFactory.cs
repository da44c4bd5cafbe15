using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// The factory of the platform's Windows Forms and WPF controls, which the UI assembly
	/// registers in the container as IInternalUIFactory.
	/// </summary>
	internal static class InternalUIFactory
	{
		public static IInternalUIFactory Instance => StudioPluginManager.Resolve<IInternalUIFactory>();
	}
}
