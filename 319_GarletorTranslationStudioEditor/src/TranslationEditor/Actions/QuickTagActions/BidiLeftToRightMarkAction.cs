/*
 * Binds Ctrl+Shift+Alt+M to a bidi quick-tag action that passes "LRM", the same key the handler
 * maps to the LRM icon.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	[Shortcut(Keys.Control | Keys.Shift | Keys.Alt | Keys.M)]
	internal class BidiLeftToRightMarkAction : AbstractBidiQuickTagAction
	{
		public BidiLeftToRightMarkAction(IActiveSegmentCondition condition) : base("LRM", condition) { }
	}

}
