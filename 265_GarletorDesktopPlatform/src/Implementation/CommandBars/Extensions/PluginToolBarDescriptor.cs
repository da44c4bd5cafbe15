using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	/// <summary>
	/// Utility class used to describe a plugin tool bar extension.
	/// </summary>
	internal class PluginToolBarDescriptor : AbstractPluginCommandBarItemDescriptor
	{
		/// <summary>
		/// Plugin tool bar descriptor constructor.
		/// </summary>
		public PluginToolBarDescriptor(IExtension extension)
			: base(extension)
		{}

		/// <summary>
		/// The access command bar item attribute extension.
		/// </summary>
		public PluginToolBarAttribute CommandBarItemAttribute
		{
			// The cast assumes the extension was declared with PluginToolBarAttribute; any other
			// attribute makes this getter throw.
			get { return (PluginToolBarAttribute)base.CommandBarItemAttribute; }
		}
	}
}
