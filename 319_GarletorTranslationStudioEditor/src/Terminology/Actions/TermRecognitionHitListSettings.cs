/*
 * Hit-list settings action bound to the term recognition window. HitListSettings reads and writes
 * Settings on that window's hit list, so the base Execute edits and stores those settings. It
 * differs from the search-window version only in its id and this property target. The public
 * constructor fills in the global user-settings service and a new dialog provider.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.MultiTerm.Client.Terminology.UI;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class TermRecognitionHitListSettings : AbstractHitlistSettings
	{
        #region Constructors

	    internal TermRecognitionHitListSettings(IEditorService editorService, IUserSettingsService userSettingService, IHitListSettingDialogWrapperProvider dialogWrapper,
	        IStudioWindow studioWindow)
			: base("MultiTermRecognitionHitListSettingsAction", StringResources.MultiTermHitListSettings, editorService, userSettingService, dialogWrapper, studioWindow)
		{
			Style = ActionStyle.PushButton;
			Icon = ImageResources.HitListSettings;
			ToolTipText = StringResources.MultiTermHitListSettings;
		}

	    public TermRecognitionHitListSettings(IEditorService editorService, IStudioWindow studioWindow) 
            : this(editorService, GlobalServices.UserSettingsService, new HitListSettingDialogWrapperProvider(), studioWindow)
        { }

	    #endregion

		#region Properties

		public override IHitListSettings HitListSettings
		{
			// Looked up through EditorService on each access rather than cached, so it tracks the
			// hit list the service exposes at call time.
			get { return EditorService.TermRecognitionWindow.HitList.Settings; }
			set { EditorService.TermRecognitionWindow.HitList.Settings = value; }
		}

		#endregion
	}
}
