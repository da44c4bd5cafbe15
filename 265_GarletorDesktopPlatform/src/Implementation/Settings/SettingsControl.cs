/*
 * Hosts settings pages and categories inside a Windows Forms control: the base host does the
 * loading, saving and cancelling, and this class supplies its UI from the plugin-resolved internal
 * UI factory and exposes the resulting control. Callers read Control to embed it, then call Save
 * or Cancel, and Dispose closes the host before disposing the control.
 */
using System.Windows.Forms;

using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.PluginManagement;
using SettingsPageReference = Garletor.Desktop.Platform.Settings.SettingsPageReference;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    class SettingsControl : AbstractSettingsHost, ISettingsControl
    {
        public SettingsControl(object dataSource, ISettingsUIFilter filter,
            System.EventHandler<SettingsPageEventArgs> initializingSettingsPageEventHandler,
            System.EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategoryEventHandler)
            : base(dataSource, filter, initializingSettingsPageEventHandler, initializingSettingsPageCategoryEventHandler)
        {
        }

        public SettingsControl(object dataSource,
            ISettingsPageCategoryReference settingsPageCategoryReference,
            ISettingsUIFilter filter,
            System.EventHandler<SettingsPageEventArgs> initializingSettingsPageEventHandler,
            System.EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategoryEventHandler)
            : base(dataSource, settingsPageCategoryReference, filter, initializingSettingsPageEventHandler, initializingSettingsPageCategoryEventHandler)
        {
        }

        /// <summary>
        /// Called by the base host to obtain its UI; the factory is resolved from the plugin
        /// manager at call time, not injected.
        /// </summary>
        protected override IAbstractSettingsHostUI CreateSettingsHostUI()
        {
            var internalUiFactory =
                StudioPluginManager.Resolve<IInternalUIFactory>();
            return internalUiFactory.CreateSettingsControlUI();
        }

        public override IWin32Window NativeDialog
        {
            get
            {
                // FindForm walks up the parent chain, so this is null until the control sits on a
                // form.
                return Control.FindForm();
            }
        }

        ISettingsControlUI SettingsControlUI
        {
            // Relies on SettingsHostUI being the object built by CreateSettingsHostUI; any other
            // type throws InvalidCastException.
            get { return (ISettingsControlUI)SettingsHostUI; }
        }

        public Control Control
        {
            get
            {
                // Links the UI back to this host lazily, on the first read of Control.
                if (SettingsControlUI.Host == null) SettingsControlUI.Host = this;
                return SettingsControlUI.Control;
            }
        }

        public bool Save()
        {
            return OnSave(true);
        }

        public void Cancel()
        {
            OnCancel();
        }

        public void Help()
        {
        }

        public override void Dispose()
        {
            OnClose();
            // Goes through SettingsControlUI directly rather than Control, so disposing assigns no
            // host.
            SettingsControlUI.Control.Dispose();
            base.Dispose();
        }
    }
}
