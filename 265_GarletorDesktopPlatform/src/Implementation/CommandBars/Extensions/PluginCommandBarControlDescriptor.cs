using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	/// <summary>
	/// Utility class used to describe a plugin command bar control extension.
	/// </summary>
	internal class PluginCommandBarControlDescriptor : AbstractPluginCommandBarItemDescriptor
	{
		private readonly string _id;
		private readonly string _name;
		private readonly string _description;

		public PluginCommandBarControlDescriptor(IExtension extension)
			: base(extension)
		{
			// Id, name and description are copied once at construction, so later changes to the
			// attribute are not seen through these properties.
			_id = CommandBarItemAttribute.Id;
			_name = CommandBarItemAttribute.Name;
			_description = CommandBarItemAttribute.Description;
		}

		/// <summary>
		/// The access command bar item attribute extension.
		/// </summary>
		public PluginCommandBarControlAttribute CommandBarItemAttribute
		{
			// The cast assumes the base descriptor was built from a
			// PluginCommandBarControlAttribute; any other attribute type makes this getter throw.
			get { return (PluginCommandBarControlAttribute)base.CommandBarItemAttribute; }
		}

		/// <summary>
		/// Command bar item id.
		/// </summary>
		public string Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Command bar item name.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Command bar item description.
		/// </summary>
		public string Description
		{
			get { return _description; }
		}
	}
}
