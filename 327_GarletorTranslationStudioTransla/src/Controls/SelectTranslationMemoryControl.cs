using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// API user control providing standard translation memory selection and management.
	/// This control implements <see cref="IWizardControl"/> but can be embedded directly.
	/// It is, however, slightly coupled to the TM management service.
	/// </summary>
	public partial class SelectTranslationMemoryControl : UserControl, IWizardControl
	{
		private ITranslationMemory _translationMemory;
		private readonly ITranslationProviderService _translationProviderService;
		private readonly ITranslationMemoryManagementService _tmManagementService;

		/// <summary>
		/// The translation memory the user has selected, or null if none selected.
		/// </summary>
		public ITranslationMemory TranslationMemory
		{
			get { return _translationMemory; }
			private set
			{
				_translationMemory = value;
				// Every assignment raises the event, even when the value is null or unchanged. It
				// fires before the caller updates the text box and buttons, so handlers see the
				// new memory alongside the old display.
				OnTranslationMemoryValueChanged();
			}
		}

		/// <summary>
		/// This event is raised when the selected TM changes.
		/// </summary>
		public event EventHandler TranslationMemoryValueChanged;

		/// <summary>
		/// Creates a new instance of <see cref="SelectTranslationMemoryControl"/>.
		/// </summary>
		public SelectTranslationMemoryControl()
		{
			InitializeComponent();

			// Both services come from the active studio window when the control is constructed, so
			// that window must exist by then.
			_translationProviderService = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<ITranslationProviderService>();
			_tmManagementService = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<ITranslationMemoryManagementService>();
		}

		#region IWizardControl Members

		/// <summary>
		/// Validate the current TM selection (a TM must be selected).
		/// </summary>
		/// <returns>True if a TM is selected, otherwise false.</returns>
		public bool ValidateInput()
		{
			// This shows an error dialog as a side effect, so callers should not show their own
			// message as well.
			if (TranslationMemory == null)
			{
				GlobalServices.MessageService.ShowError(StringResources.AlignmentWizard_NoTMSelected);
				return false;
			}

			return true;
		}

		#endregion		        

        /// <summary>
        /// Callback to show a file-based TM selection dialog.
        /// </summary>
        private void _addFilebasedTMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var filePath = CommonPaths.OpenTranslationMemory(FindForm());
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            var message = string.Empty;
            // An invalid path shows the validator's message and keeps the current selection.
            if (!TranslationMemoryUtil.IsValidFileBasedTranslationMemoryPath(filePath, out message))
            {
                GlobalServices.MessageService.ShowError(message);
                return;
            }
            var fileBasedTm = default(FileBasedTranslationMemory);
            try
            {
                var tmProviderCredentialStore = _translationProviderService.TranslationProviderCredentialStore;
                fileBasedTm = TranslationMemoryUtil.OpenAndUnlock(filePath, tmProviderCredentialStore, "tm.importtu");
            }
            catch (LogOnCancelledException)
            {
                return;
            }
            // A null result also leaves the previous selection unchanged.
            if (fileBasedTm == null)
            {
                return;
            }

            TranslationMemory = fileBasedTm;
            UpdateSelectedTranslationMemory(filePath);
        }

        /// <summary>
        /// Show the selected TM.
        /// </summary>
        /// <param name="tmName">The TM to show.</param>
        private void UpdateSelectedTranslationMemory(string tmName)
        {
            _tmTextBox.Text = tmName;
            EnableControls();
        }

        /// <summary>
        /// Enables or disables the edit and delete toolbar buttons.
        /// </summary>
        private void EnableControls()
        {
            // Edit and delete are usable only while a memory is selected.
            var enable = (TranslationMemory != null);
            _editToolStripButton.Enabled = enable;
            _deleteToolStripButton.Enabled = enable;
        }

        /// <summary>
        /// Callback to show a server-based TM selection dialog.
        /// </summary>
        private void _addServerbasedTMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var selectedTms = _tmManagementService.SelectServerBasedTranslationMemoryList(null);
            if (selectedTms == null || !selectedTms.Any())
            {
                return;
            }
            // Only the first selected entry is used, and any others are ignored. An entry that is
            // not a ServerBasedTranslationMemory leaves the selection unchanged.
            var firstSelected = selectedTms.FirstOrDefault();
            if (firstSelected == null)
            {
                return;
            }
            if (!(firstSelected is ServerBasedTranslationMemory selectedTm))
            {
                return;
            }
            TranslationMemory = selectedTm;
            UpdateSelectedTranslationMemory(ServerBasedTranslationMemory.GetServerBasedTranslationMemoryPath(selectedTm.Uri));
        }

        /// <summary>
        /// Callback to create a new file-based TM.
        /// </summary>
        private void _newFilebasedTranslationMemoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tmManagementInformation = _tmManagementService.CreateTranslationMemory(false);
            if (tmManagementInformation == null)
            {
                return;
            }
            // Only a file-based result is accepted here. Any other kind is discarded without a
            // message.
            if (!(tmManagementInformation.TranslationMemory is FileBasedTranslationMemory tm))
            {
                return;
            }
            TranslationMemory = tm;
            UpdateSelectedTranslationMemory(FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(tm.Uri));
        }

        /// <summary>
        /// Callback to create a new server-based TM.
        /// </summary>
        private void _newServerBasedTMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var tmManagementInformation = _tmManagementService.CreateServerBasedTranslationMemory(null, null);
            if (tmManagementInformation == null)
            {
                return;
            }
            // Only a server-based result is accepted here, as in the file-based case.
            if (!(tmManagementInformation.TranslationMemory is ServerBasedTranslationMemory serverTm))
            {
                return;
            }
            TranslationMemory = serverTm;
            UpdateSelectedTranslationMemory(ServerBasedTranslationMemory.GetServerBasedTranslationMemoryPath(serverTm.Uri));
        }

        /// <summary>
        /// Callback to show the existing TM's settings dialog.
        /// </summary>
        private void _editButton_Click(object sender, EventArgs e)
        {
            if (TranslationMemory == null)
            {
                return;
            }
            var tmManagementObject = _tmManagementService.GetTranslationMemoryManagementObject(TranslationMemory);
            if (tmManagementObject != null)
            {
                // The properties dialog is parented to the studio window rather than this
                // control's form.
                tmManagementObject.ShowPropertiesDialog(StudioPluginManager.Resolve<IStudioWindow>().NativeWindow, false);
            }
        }

        /// <summary>
        /// Callback to remove the currently selected TM.
        /// </summary>
        private void _removeButton_Click(object sender, EventArgs e)
        {
            // Clearing the selection raises the event with null, empties the text box and disables
            // edit and delete.
            TranslationMemory = null;
            UpdateSelectedTranslationMemory(string.Empty);
        }

        /// <summary>
        /// Callback when the UserControl is loaded.
        /// </summary>
        private void SelectTranslationMemoryControl_Load(object sender, EventArgs e)
        {
            // This sets the initial button state, including for a memory passed to
            // SetTranslationMemory before the control loaded.
            EnableControls();
        }

        /// <summary>
        /// Raise the TranslationMemoryValueChanged event.
        /// </summary>
        private void OnTranslationMemoryValueChanged()
        {
            // Handlers receive null instead of an EventArgs instance, so they must not read the
            // second argument.
            TranslationMemoryValueChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Set the selected TM externally. This would typically be called before showing the control/wizard.
        /// </summary>
        /// <param name="translationMemory">The TM to select.</param>
        public void SetTranslationMemory(ITranslationMemory translationMemory)
        {
            TranslationMemory = translationMemory;
            // Only these two kinds refresh the text box and buttons. For null or any other
            // implementation, the event still fires but the display keeps its previous state.
            if (TranslationMemory is FileBasedTranslationMemory fbTm)
            {
                UpdateSelectedTranslationMemory(fbTm.FilePath);
            }
            else if (TranslationMemory is ServerBasedTranslationMemory sbTm)
            {
                UpdateSelectedTranslationMemory(ServerBasedTranslationMemory.GetServerBasedTranslationMemoryPath(sbTm.Uri));
            }
        }
	}
}
