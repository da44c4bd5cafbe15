using System;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// Asks the languages of a file opened from disk: the source and target language (the opener sets what it
	/// detected or the user's defaults, and which of them may change). OK takes a source and a target language that
	/// differ; otherwise the user is told why and the dialog stays open.
	/// </summary>
	internal class QuickTranslateDialog : Form
	{
		private readonly IMessageService _messageService;
		private readonly LanguageChoiceControl _languageChoiceControl = new LanguageChoiceControl();

		public QuickTranslateDialog(IEditorPreferences editorPreferences, IProjectSettingsDialogBuilder projectSettingsDialogBuilder,
			IProjectTemplate projectTemplate, IWizardBuilder wizardBuilder, IEventAggregator eventAggregator, IMessageService messageService,
			IEditorService editorService, IServerConnectionService serverConnectionService)
		{
			_messageService = messageService;

			Text = Common.StringResources.FilterListControl_SourceLanguageHeaderCaption + " / " + Common.StringResources.FilterListControl_TargetLanguageHeaderCaption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new System.Drawing.Size(460, 110);

			_languageChoiceControl.Dock = DockStyle.Top;
			var ok = new Button { Text = "OK", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			ok.Location = new System.Drawing.Point(ClientSize.Width - 170, ClientSize.Height - 32);
			cancel.Location = new System.Drawing.Point(ClientSize.Width - 85, ClientSize.Height - 32);
			ok.Click += OkClick;
			Controls.Add(_languageChoiceControl);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public LanguageChoiceControl LanguageChoiceControl => _languageChoiceControl;

		/// <summary>
		/// Why the languages chosen can't be taken; null when they can.
		/// </summary>
		internal string ValidateLanguages()
		{
			var source = _languageChoiceControl.SourceLanguage;
			var target = _languageChoiceControl.TargetLanguage;
			if (LanguageBase.IsNullOrInvalid(source) || LanguageBase.IsNullOrInvalid(target))
			{
				return Common.StringResources.NoTargetLanguageSelected;
			}
			if (LanguageBase.Equals(source, target))
			{
				return StringResources.QuickTranslateDialog_SameSourceAndTarget;
			}
			return null;
		}

		private void OkClick(object sender, EventArgs e)
		{
			var error = ValidateLanguages();
			if (error != null)
			{
				_messageService.ShowError(error);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
