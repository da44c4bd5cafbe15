using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// The <see cref="IPluginRibbonGroup"/> In order to create a plugin ribbon group they <see cref="IDynamicProvider"/>
	/// and the <see cref="PluginRibbonGroupAttribute"/> must be implemented on a class.
	/// </summary>
	public interface IPluginRibbonGroup
	{
		/// <summary>
		/// Called by the command bar framework to allow plugin implementations to fill a ribbon group.
		/// </summary>
		/// <param name="group">The ribbon gorup to fill.</param>
		void FillRibbonGroup(IRibbonGroup group);
	}
}
