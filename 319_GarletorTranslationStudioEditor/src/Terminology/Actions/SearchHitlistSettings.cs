/*
 * Hit-list settings action bound to the termbase search window. HitListSettings reads and writes
 * Settings on that window's hit list, so the base Execute edits and stores that window's settings.
 * The internal constructor takes an injected user-settings service and dialog provider. The public
 * one supplies the global service and a new provider.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.MultiTerm.Client.Terminology.UI;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class SearchHitlistSettings : AbstractHitlistSettings
	{
		#region Properties

		public override IHitListSettings HitListSettings
		{
			// Resolved through EditorService on every access, so it always targets the hit list
			// the service exposes at that moment.
			get { return EditorService.TermbaseSearchWindow.HitList.Settings; }
			set { EditorService.TermbaseSearchWindow.HitList.Settings = value; }
		}

		#endregion

		#region Constructors

		internal SearchHitlistSettings(IEditorService editorService, IUserSettingsService userSettingService, IHitListSettingDialogWrapperProvider dialogWrapper, IStudioWindow studioWindow)
			: base("MultiTermSearchHitListSettingsAction", StringResources.MultiTermHitListSettings, editorService, userSettingService, dialogWrapper, studioWindow)
		{
			Style = ActionStyle.PushButton;
			Icon = ImageResources.HitListSettings;
			ToolTipText = StringResources.MultiTermHitListSettings;
		}

		/// <summary>
		/// Convenience path: GlobalServices.UserSettingsService and a fresh
		/// HitListSettingDialogWrapperProvider fill the injectable parameters.
		/// </summary>
		public SearchHitlistSettings(IEditorService editorService, IStudioWindow studioWindow)
			: this(editorService, GlobalServices.UserSettingsService, new HitListSettingDialogWrapperProvider(), studioWindow) { }

		#endregion
	
	}
}
