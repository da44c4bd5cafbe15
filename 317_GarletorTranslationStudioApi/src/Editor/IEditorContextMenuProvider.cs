using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents a service responsible for building context menus.
	/// </summary>
	/// <remarks>
	/// To add your own commands to the native MideLix context menu, create an instance of
	/// this interface. The Developer Guide provides a walkthrough in the section on
	/// modifying menus, context menus, and buttons. 
	/// <para>By default, the provider will not show any commands in the context menu. Instead, it just holds the
	/// collection of commands supplied by your code and it becomes available in the user interface when you associate one or more commands
	/// with it, as covered in the developer documentation.</para>
	/// </remarks>
	public interface IEditorContextMenuProvider
	{
		/// <summary>
		/// Gets a context menu that can be shown when you right-click in the source or target region of a grid cell.
		/// </summary>
		IContextMenu DocumentContextMenu { get; }


		/// <summary>
		/// Gets a context menu that can be shown when you right-click on the current grid row. Commands added
		/// here can apply to the current row or even the current segment.
		/// </summary>
		IContextMenu SelectedRowContextMenu { get; }

        /// <summary>
        /// Gets a context menu that can be shown when you right-click in the source or target region 
        /// of a grid cell when Spellchecking is in progress.
        /// </summary>
        IContextMenu DocumentSpellcheckContextMenu { get; }
	}
}
