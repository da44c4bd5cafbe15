/*
 * Binds Ctrl+Shift+Alt+R to a bidi quick-tag action that passes "RLM", the same key the handler
 * maps to the RLM icon.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	[Shortcut(Keys.Control | Keys.Shift | Keys.Alt | Keys.R)]
	internal class BidiRightToLeftMarkAction : AbstractBidiQuickTagAction
	{
		public BidiRightToLeftMarkAction(IActiveSegmentCondition condition) : base("RLM", condition) { }
	}
}
