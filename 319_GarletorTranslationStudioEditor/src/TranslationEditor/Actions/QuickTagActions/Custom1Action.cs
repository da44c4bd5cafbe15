/*
 * The second custom toolbar slot: idx 1 selects the second non-default toolbar tag in the active
 * document.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	[Shortcut(Keys.Control | Keys.Shift | Keys.Space | Keys.ShiftKey | Keys.LButton)]
	internal class Custom1Action : AbstractQuickTagAction
	{
		public Custom1Action(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler) : base(condition, handler, QuickTagDefaultId.Count, 1) { }

		/// <summary>
		/// Runs when fewer than two custom tags exist. It restores the generic Custom1 caption and
		/// default icon that replace any earlier tag's description and icon.
		/// </summary>
		protected override void Reset()
		{
			Icon = ImageResources.quickTagDefault;
			Text = StringResources.QuickTagCustom1_Name;
			ToolTipText = StringResources.QuickTagCustom1_Name;
		}
	}
}
