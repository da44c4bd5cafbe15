/*
 * Binds Ctrl+B to a standard quick-tag action. With QuickTagDefaultId.Bold, it is enabled only
 * when the active document has a tag whose CommandId is "Bold", because it has no text fallback.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	[Shortcut(Keys.Control | Keys.B)]
	internal class BoldAction : AbstractQuickTagAction
	{
		private readonly IActiveQuickTagsHandler _handler;

		public BoldAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler) : base(condition, handler, QuickTagDefaultId.Bold, 0) { }
	}
}
