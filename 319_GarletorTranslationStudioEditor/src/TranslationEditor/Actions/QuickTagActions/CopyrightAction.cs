using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	/// <summary>
	/// Ctrl+Shift+C; users may rebind it, as the metadata allows shortcut changes.
	/// </summary>
	[Shortcut(Keys.Control | Keys.Shift | Keys.C)]
	internal class CopyrightAction : AbstractQuickTagAction
	{
		public CopyrightAction(IActiveSegmentCondition activeSegmentCondition, IActiveQuickTagsHandler activeQuickTagsHandler) : base(activeSegmentCondition, activeQuickTagsHandler, QuickTagDefaultId.Copyright, 0)
		{
			TextEquivalent = '©'.ToString();
		}
	}
}
