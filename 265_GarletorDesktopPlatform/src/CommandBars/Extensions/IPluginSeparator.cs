namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// A command bar separator
	/// </summary>
	public interface IPluginSeparator
	{
		/// <summary>
		/// The unique id of the separator
		///  It must be sure unique to avoid collisions with 3rd party plugins
		/// </summary>
		string Id { get;}

        /// <summary>
        /// The context menu id on which the separator needs to be displayed
        /// </summary>
        string ContextMenuId { get; }

        /// <summary>
        /// The id of the menu item or id of a separator (or extra separator) on which the current one needs to appear after
        /// </summary>
        string InsertAfter { get; }
    }
}
