using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Entry point for all command bars of one window. Derives from ISuspendUpdate so that a batch
	/// of changes can be applied together before it is redrawn. Context menus are identified by id:
	/// one CreateContextMenu overload binds the menu to a control, the other leaves it unbound.
	/// GetContextMenu looks a menu up by the same id. Update(true) refreshes the command bars even
	/// when no changes have been recorded, whereas Update(false) may skip a refresh when nothing
	/// has changed.
	/// </summary>
	public interface ICommandBars : ISuspendUpdate
	{
		/// <summary>
		/// The root for the ribbon-related components that came before the compatibility break
		/// </summary>
		IRibbon Ribbon { get; }

		/// <summary>
		/// Menu anchored to the Ribbon in the top-left corner
		/// that includes a collection of items that can be
		/// used for application-specific tasks
		/// </summary>
		IRibbonApplicationMenu RibbonApplicationMenu { get; }

		/// <summary>
		/// A toolbar that operators near the top-left corner of the Studio window
		/// allowing the user to customize which command bar items can be shown
		/// </summary>
		IRibbonQuickAccessToolbar RibbonQuickAccessToolbar { get; }

		/// <summary>
		/// A toolbar that resides between the top-left window and its left-most edge,
		/// allowing the user to add specific command items for un-docked panes like the
		/// Project List window
		/// </summary>
		ICommandBar RibbonRightSideTabItemsToolbar { get; }

		/// <summary>
		/// The status bar at the bottom of the window
		/// </summary>
		IStatusBar StatusBar { get; }

		/// <summary>
		/// The tool bar manager for the window
		/// </summary>
		IToolBarManager ToolBars { get; }

		/// <summary>
		/// Creates a new context menu on the specified control
		/// </summary>
		/// <param name="id">Unique Identifier for the menu</param>
		/// <param name="sourceControl">The control that will use the new ContextMenu</param>
		/// <returns>The new context menu</returns>
		IContextMenu CreateContextMenu( string id, System.Windows.Forms.Control sourceControl );

		/// <summary>
		/// Allows explicit creation of a context menu (in place of standard Garletor.Desktop.Platform.Services.IContextMenusService functionality)
		/// </summary>
		/// <returns></returns>
		IContextMenu CreateContextMenu( string id );

		/// <summary>
		/// Gets the specified context menu
		/// </summary>
		/// <param name="id">Unique identifier for the menu</param>
		/// <returns>The context menu</returns>
		IContextMenu GetContextMenu( string id);

		/// <summary>
		/// Create sub command bars that can be included within this command bar
		/// </summary>
		/// <returns></returns>
		ISubCommandBars CreateSubCommandBars();

		/// <summary>
		/// Updates the command bars
		/// </summary>
		/// <param name="force">If true, the command bars will be updated even if no changes have been recorded</param>
		void Update( bool force );
	}
}
