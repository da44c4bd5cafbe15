/*
 * Quick tag action with no members of its own; all its behavior comes from the base class, which
 * receives the string "LRM".
 */
using Garletor.Desktop.Platform.CommandBars;
using System.Windows.Forms;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	/// <summary>
	/// Registered as a static action on the EditorView site, with a shortcut that needs Alt,
	/// Control and Shift held together with M.
	/// </summary>
	[Shortcut(Keys.Alt | Keys.Control | Keys.Shift | Keys.M), StaticAction(Id = "LeftToRightMark", Name = "QuickTagLeftToRightMarkAction_Name", TargetCommandBarSiteId = "EditorView", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.View, Category = "Category_Editor_QuickTags")]
	internal class QuickTagLeftToRightMarkAction : AbstractKeyboardShortcutOnlyQuickTagAction
	{
		public QuickTagLeftToRightMarkAction() : base("LRM")
		{

		}
	}
}
