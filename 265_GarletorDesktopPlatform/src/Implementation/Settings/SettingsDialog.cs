using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
	/// <summary>
    /// Represents the settings dialog provided by the API.
	/// </summary>
    internal class SettingsDialog : AbstractSettingsHost, ISettingsDialog
	{
        #region ctor and public properties
        /// <summary>
        /// True when at least one settings page category extension is registered with the plug-in
        /// registry.
        /// </summary>
        public SettingsDialog(object dataSource, ISettingsUIFilter filter, EventHandler<SettingsPageEventArgs> initializingSettingsPageEventHandler, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategoryEventHandler)
            : base(dataSource, filter, initializingSettingsPageEventHandler, initializingSettingsPageCategoryEventHandler)
        {
            // Reset to defaults is allowed by default. Callers can clear HasDefaultSettings before
            // ShowDialog to disable it.
            _hasDefaultSettings = true;
        }

        public SettingsDialog(object dataSource, ISettingsPageCategoryReference settingsPageCategoryReference, ISettingsUIFilter filter, EventHandler<SettingsPageEventArgs> initializingSettingsPageEventHandler, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategoryEventHandler)
            : base(dataSource, settingsPageCategoryReference, filter, initializingSettingsPageEventHandler, initializingSettingsPageCategoryEventHandler)
        {
            _hasDefaultSettings = true;
        }

        #endregion

        #region AbstractSettingsHost Members

        /// <summary>
        /// Returns null while no host UI exists.
        /// </summary>
        public override IWin32Window NativeDialog
        {
            get
            {
                if (Form == null)
                {
                    return null;
                }

                return Form.NativeWindow;
            }
        }
        #endregion

        private string _title;

        #region ISettingsDialog Members

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        protected override IAbstractSettingsHostUI CreateSettingsHostUI()
        {
            return Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<IInternalUIFactory>().CreateSettingsDialogForm();
        }

        private ISettingsDialogForm Form
        {
            get { return (ISettingsDialogForm)SettingsHostUI; }
        }

        /// <summary>
        /// Open the settings dialog.
        /// </summary>
        /// <returns>true in case the user pressed OK</returns>
        public bool ShowDialog(IWin32Window owner)
        {
            // A null or empty title throws InvalidOperationException before any event is wired.
            if (String.IsNullOrEmpty(_title))
            {
                throw new InvalidOperationException("You have to set the Title property before calling ShowDialog.");
            }

            Form.Title = _title;

            // When the active page's ValidateInput returns false, Confirming is cancelled.
            Form.Confirming += _form_Confirming;
            // The reset handler is attached only when the dialog allows defaults. Otherwise the
            // reset command is disabled.
            if (HasDefaultSettings)
            {
                Form.ResetToDefaults += _form_ResetToDefaults;
            }
            else
            {
                Form.EnableResetToDefaults = false;
            }

            // Before a preview, pending page values are committed with OnSave(false) so the
            // preview shows the current edits.
            Form.BeforePreview += Form_BeforePreview;
            // The host is set before the form is shown so the form can reach the pages.
            Form.Host = this;
            DialogResult result = Form.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                // The pages save first, and then the base and user settings are persisted.
                OnSave(false);
                GlobalServices.UserSettingsService.SaveBaseAndUserSettings();
            }
            else
            {
                OnCancel();
            }
            // OnClose runs after both the OK path and the cancel path.
            OnClose();

            // save active setting page
            SaveActiveSettingsPage();
            return result == DialogResult.OK;
        }

        private void Form_BeforePreview(object sender, EventArgs e)
        {
            OnSave(false);
        }

        private bool _hasDefaultSettings;
        public bool HasDefaultSettings
        {
            get { return _hasDefaultSettings; }
            set { _hasDefaultSettings = value; }
        }


        #endregion

        #region IDisposable members

        public override void Dispose()
        {
            // A dialog that was never shown has no form to release.
            if (HasSettingsHostUI)
            {
                Form.Dispose();
            }
            base.Dispose();
        }
        #endregion

        #region Dialog events

        /// <summary>
        /// Only the active page is reset, not the whole dialog.
        /// </summary>
        private void _form_ResetToDefaults(object sender, EventArgs e)
        {
            ActiveSettingsPage.SettingsPage.ResetToDefaults();
        }

        void _form_Help(ISettingsPageReference settingsPageReference)
        {
            OnHelp();
        }

        private void _form_Confirming(object sender, CancelEventArgs e)
        {
            e.Cancel = !ActiveSettingsPage.SettingsPage.ValidateInput();
        }
        #endregion
        #region AbstractSettingsHost Members

        /// <summary>
        /// Reset is enabled only when both the dialog and the page allow defaults. The preview
        /// provider is the first category implementing ISupportFilePreview, assigned once. Without
        /// such a category, preview is switched off again.
        /// </summary>
        protected override void OnActiveSettingsPageChanged(ISettingsPageReference settingsPageReference)
        {
            base.OnActiveSettingsPageChanged(settingsPageReference);

            Form.EnableResetToDefaults = HasDefaultSettings && settingsPageReference.SettingsPage.HasDefaultSettings;
            Form.EnableFileTypePreview = HasSupportFilePreviewAttribute(settingsPageReference);

            if(Form.EnableFileTypePreview && Form.FilePreiviewSupport == null)
            {
                var categorySupportPreview = SettingsPageCategories.FirstOrDefault(x => x.SettingsPageCategory is ISupportFilePreview);
                if(categorySupportPreview != null)
                {
                    Form.FilePreiviewSupport = (ISupportFilePreview)categorySupportPreview.SettingsPageCategory;
                }
                else
                {
                    Form.EnableFileTypePreview = false;
                }
            }
        }

        /// <summary>
        /// support file type preview
        /// </summary>
        /// <param name="settingsPageReference"></param>
        /// <returns></returns>
        private static bool HasSupportFilePreviewAttribute(ISettingsPageReference settingsPageReference)
        {
            // Inherited attributes count, so the attribute on a base class of the category or the
            // page enables preview.
            var type = typeof(SupportFilePreviewAttribute);
            return Attribute.IsDefined(settingsPageReference.Category.SettingsPageCategory.GetType(), type, true)
                || Attribute.IsDefined(settingsPageReference.SettingsPage.GetType(), type, true);
        }
        #endregion
    }
}
