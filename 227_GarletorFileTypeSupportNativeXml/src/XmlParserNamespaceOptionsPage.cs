using System.Windows.Forms;

using Garletor.Desktop.Platform.Settings;

using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.AdministrationUI;

namespace Garletor.FileTypeSupport.Native.Xml
{
    internal class XmlParserNamespaceOptionsPage :
                  AbstractFilterDefinitionSettingsPage
    {
        #region Fields

        private XmlParserNamespaceOptionsControl _Control;

        #endregion

        #region Constructors

        public XmlParserNamespaceOptionsPage()
        {
        }

        #endregion
        #region Protected methods

        protected override void OnInit(ISettingsPageSite site)
        {
            base.OnInit(site);
            // The control is created once per page. Its contents are loaded from the page's filter
            // definition administrator at init and again on each activation.
            _Control = new XmlParserNamespaceOptionsControl();
            _Control.FilterDefinitionAdministrator =
                FilterDefinitionAdministrator;
        }
        #endregion

        #region Implementation of ISettingGroup

        /// <summary>
        /// Gets the user control (panel) that contains GUI controls to
        /// visualize and modify properties in this page.
        /// </summary>
        public override Control GetControl()
        {
            // This returns null if it is called before OnInit has created the control.
            return _Control;
        }
        /// <summary>
        /// Resets all editable properties of this group back to default values.
        /// </summary>
        public override void ResetToDefaults()
        {
        }

        /// <summary>
        /// Commits changes made to the values of this group.
        /// </summary>
        public override void Save()
        {
            // Save and OnDeactivate both write through the control, so leaving the page persists
            // its edits even without an explicit commit.
            _Control.Save();
        }

        /// <summary>
        /// This is called when the page is about to be closed. This
        /// method shuould be used to commit changes made to the page that
        /// are pending.
        /// The default implementation does nothing.
        /// </summary>
        /// <remarks>
        /// Calling this only initiates the deactivation of the page. The
        /// page may or may not close depending on whether some other groups
        /// or pages have requested for cancellation. Following the call to
        /// this method, the Deactivated event is fired to signal the page
        /// instance that is was deactivated.
        /// </remarks>
        public override void OnDeactivate()
        {
            base.OnDeactivate();
            // Saving runs after the base call, and it runs even if another page later cancels the
            // deactivation.
            _Control.Save();
        }

        /// <summary>
        /// This is called when the page is about to be activated. The
        /// control is reloaded from the filter definition administrator.
        /// </summary>
        /// <remarks>
        /// Calling this only initiates the activation of the page. The page
        /// may or may not become active depending on whether some other groups
        /// or pages have requested for cancellation. Following the call to
        /// this method, the Activated event is fired to signal the page
        /// instance that is was activated.
        /// Unlike the OnDeactivate invocation for pages, OnActivate is not
        /// cancellable and does not receive an ActivationEventArgs instance
        /// as parameter.
        /// </remarks>
        public override void OnActivate()
        {
            base.OnActivate();
            // Reassigning the administrator reloads the list and the radio buttons from the stored
            // settings, so changes saved by other pages show up here.
            _Control.FilterDefinitionAdministrator =
                FilterDefinitionAdministrator;
        }
        #endregion

    }
}
