/*
 * The first custom toolbar slot: it shows the first non-default toolbar tag in the active
 * document.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	[Shortcut(Keys.Control | Keys.Shift | Keys.Space | Keys.ShiftKey)]
	internal class Custom0Action : AbstractQuickTagAction
	{
		public Custom0Action(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler) : base(condition, handler, QuickTagDefaultId.Count, 0) { }

		/// <summary>
		/// Runs when no custom tag exists at index 0. It puts back the generic caption and default
		/// icon that the handler previously replaced with the tag's description and icon.
		/// </summary>
		protected override void Reset()
		{
			Icon = ImageResources.quickTagDefault;
			Text = StringResources.QuickTagCustom0_Name;
			ToolTipText = StringResources.QuickTagCustom0_Name;
		}
	}
}
