using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A simple extension attribute structure for defining command bar
	/// menus via a plugin extension attribute.
	/// </summary>
	public class CommandBarMenuProperties
	{
		/// <summary>
		/// Gets/sets the id of the menu
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Gets/sets the text of the menu
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Gets/sets the tooltip of the menu
		/// </summary>
		public string TooTip { get; set; }

		/// <summary>
		/// Gets/sets the icon of the menu
		/// </summary>
		public Icon Icon { get; set; }

		/// <summary>
		/// Gets/sets the size of the menu
		/// </summary>
		public ActionSize Size { get; set; }

		/// <summary>
		/// Gets/sets a collection of action ids
		/// </summary>
		public string[] Actions { get; set; }

        /// <summary>
        /// Gets/ set the feature name/ id. If set, the command will be activated when this feature is activated.
        /// </summary>
        public string LicenseFeature { get; set; }
	}
}
