using Garletor.Platform.Interfaces.DI;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.Desktop.Platform.WinForms
{
	/// <summary>
	/// WinForms module to setup container Garletor.Desktop.Platform.WinForms assembly
	/// </summary>
	public class WinFormsPlatfromModule : IModule
	{
		/// <summary>
		/// Initialize module installation on container.
		/// </summary>
		/// <param name="container">Container where module needs to be initialized.</param>
		public void Initialize(IContainer container)
		{
	        // Maps the interface to the concrete dialog so the plugin manager can resolve it from
	        // the container when an add-on assembly reference is invalid.
	        container.Register<IInvalidGarletorAssemblyReferenceDialog, InvalidGarletorAssemblyReferenceDialog>();
	    }
	}
}
