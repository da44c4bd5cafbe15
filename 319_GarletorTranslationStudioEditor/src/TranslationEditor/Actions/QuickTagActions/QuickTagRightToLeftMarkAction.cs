/*
 * Quick tag action with no members of its own; all its behavior comes from the base class, which
 * receives the string "RLM".
 */
using Garletor.Desktop.Platform.CommandBars;
using System.Windows.Forms;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	/// <summary>
	/// Registered as a static action on the EditorView site, with a shortcut that needs Alt,
	/// Control and Shift held together with R.
	/// </summary>
	[Shortcut(Keys.Alt | Keys.Control | Keys.Shift | Keys.R), StaticAction(Id = "RightToLeftMark", Name = "QuickTagRightToLeftMarkAction_Name", TargetCommandBarSiteId = "EditorView", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.View, Category = "Category_Editor_QuickTags")]
	internal class QuickTagRightToLeftMarkAction : AbstractKeyboardShortcutOnlyQuickTagAction
	{
		public QuickTagRightToLeftMarkAction() : base("RLM")
		{

		}
	}
}
