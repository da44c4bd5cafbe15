using Garletor.Desktop.Platform.Settings;

using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.AdministrationUI;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Native.Xml
{
    internal class XmlParserRulesOptionsPage : AbstractFilterDefinitionSettingsPage
    {
        #region Fields

        private XmlParserRulesOptionsControl _Control;

        #endregion

        #region Constructors

        public XmlParserRulesOptionsPage()
        {
        }

        #endregion
        #region Protected methods

        protected override void OnInit(ISettingsPageSite site)
        {
            base.OnInit(site);
            // The control is created with a true flag, which is its only constructor argument in
            // this page.
            _Control = new XmlParserRulesOptionsControl(true);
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
            // This returns null until OnInit has run.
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
            // Unlike the namespace page, this page has no OnActivate override, so the control is
            // loaded only once at init and is not reloaded when the page is shown again.
            _Control.Save();
        }
        #endregion

    }
}
