/*
 * Defines the em dash quick-tag command, with Ctrl+Alt+numeric-keypad minus as its default
 * shortcut. It passes the EmDash default id with slot 0 to the shared base and sets its text
 * equivalent to a one-character em dash string.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	[Shortcut(Keys.Control | Keys.Alt | Keys.Subtract)]
	class EmDashAction : AbstractQuickTagAction
	{
		public EmDashAction(IActiveSegmentCondition activeSegmentCondition, IActiveQuickTagsHandler activeQuickTagsHandler) : base(activeSegmentCondition, activeQuickTagsHandler, QuickTagDefaultId.EmDash, 0)
		{
			TextEquivalent = '—'.ToString();
		}
	}
}
