/*
 * Hosts the settings pages inside an embeddable Windows Forms control instead of a modal dialog.
 * The base host does the page handling. This class supplies the control UI from the internal UI
 * factory, exposes its control, and forwards Save, Cancel and Help to the base OnSave, OnCancel
 * and OnHelp. The UI's Host is wired the first time Control is read, so Control must be read
 * before the UI is used.
 */
using System;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
	/// <summary>
    /// Represents the settings control provided by the API.
	/// </summary>
    internal class SettingsControl : AbstractSettingsHost, ISettingsControl
	{
        #region ctor and public properties

        public SettingsControl(IServiceContext serviceContext, object dataSource, ISettingsUIFilter filter, EventHandler<SettingsPageEventArgs> initializingSettingsPageEventHandler, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategoryEventHandler)
            : base(serviceContext, dataSource, filter, initializingSettingsPageEventHandler, initializingSettingsPageCategoryEventHandler)
        {
        }

        public SettingsControl(IServiceContext serviceContext, object dataSource, ISettingsPageCategoryReference settingsPageCategoryReference, ISettingsUIFilter filter, EventHandler<SettingsPageEventArgs> initializingSettingsPageEventHandler, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategoryEventHandler)
            : base(serviceContext, dataSource, settingsPageCategoryReference, filter, initializingSettingsPageEventHandler, initializingSettingsPageCategoryEventHandler)
        {
        }

        #endregion

        #region AbstractSettingsHost Members

        protected override IAbstractSettingsHostUI CreateSettingsHostUI()
        {
            return InternalUIFactory.Instance.CreateSettingsControlUI();
        }

        /// <summary>
        /// Resolves to the form the control sits on through FindForm, which gives null while the
        /// control is not on a form; reading Control here also wires the host as a side effect.
        /// </summary>
        public override IWin32Window NativeDialog
        {
            get { return Control.FindForm(); }
        }

        #endregion

        #region ISettingsControl Members

        private ISettingsControlUI SettingsControlUI
        {
            get { return (ISettingsControlUI)SettingsHostUI; }
        }

        /// <summary>
        /// The control.
        /// </summary>
        public Control Control
        {
            // Assigns this host only on a read where the UI has none yet, so repeated reads keep
            // the same wiring.
            get
            {
                // set the host
                if (SettingsControlUI.Host == null)
                {
                    SettingsControlUI.Host = this;
                }
                return SettingsControlUI.Control;
            }
        }

        /// <summary>
        /// Save the settings.
        /// </summary>
        /// <returns>false in case validation failed</returns>
        public bool Save()
        {
            // Passes true to OnSave, whereas the dialog's OK path passes false; the base result is
            // returned unchanged.
            return OnSave(true);
        }

        /// <summary>
        /// Cancel the editing of the settings.
        /// </summary>
        public void Cancel()
        {
            OnCancel();
        }

        /// <summary>
        /// Triggers the help for the active settings page.
        /// </summary>
        public void Help()
        {
            OnHelp();
        }

        #endregion

        /// <summary>
        /// Closes the host while the UI control still exists, then disposes that control, and only
        /// then lets the base class dispose.
        /// </summary>
        public override void Dispose()
        {
            OnClose();
            // call the UI dispose
            SettingsControlUI.Control.Dispose();
            base.Dispose();
        }
    }
}
