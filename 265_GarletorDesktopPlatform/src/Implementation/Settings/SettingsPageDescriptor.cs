using System.Drawing;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    /// <summary>
    /// Descriptor for settings page extensions.
    /// </summary>
    internal class SettingsPageDescriptor : ITopologicalSortable
    {
        #region Member variables
        private IExtension _extension;
        private string _id;
        private string _name;
        private string _description;
        private Icon _icon;
        private string _helpTopic;
        private string _insertBefore;
        private string _insertAfter;
        #endregion
        #region ctor
        /// <summary>
        /// Creates an instance of SettingsPageDescriptor.
        /// </summary>
        /// <param name="extension">The extension.</param>
        public SettingsPageDescriptor(IExtension extension)
        {
            _extension = extension;
            // Throws InvalidCastException when the extension attribute is not a
            // SettingsPageAttribute. The values are copied once, here.
            var extensionAttribute = (SettingsPageAttribute)_extension.ExtensionAttribute;
            _id = extensionAttribute.Id;
            _name = extensionAttribute.Name;
            _description = extensionAttribute.Description;
            _insertBefore = extensionAttribute.InsertBefore;
            _insertAfter = extensionAttribute.InsertAfter;
            // The icon is loaded from plug-in resources only when the attribute names one.
            // Otherwise it is null.
            _icon = extensionAttribute.Icon != null ? _extension.Plugin.GetPluginResource<Icon>(extensionAttribute.Icon) : null;
            _helpTopic = extensionAttribute.HelpTopic;
        }
        #endregion
        #region ISettingsPageDescriptor Members

        public string Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        public Icon Icon
        {
            get { return _icon; }
        }

        public string HelpTopic
        {
            get { return _helpTopic; }
        }

        #endregion

        #region ITopologicalSortable Members

        public string InsertBefore
        {
            get { return _insertBefore; }
        }

        public string InsertAfter
        {
            get { return _insertAfter; }
        }

        /// <summary>
        /// The priority is always 0, so placement depends only on the InsertBefore and InsertAfter
        /// ids.
        /// </summary>
        public int Priority
        {
            get { return 0; }
        }

        #endregion

        /// <summary>
        /// Re-reads and re-casts the extension attribute on each access.
        /// </summary>
        public SettingsPageAttribute SettingsPageAttribute
        {
            get { return (SettingsPageAttribute)_extension.ExtensionAttribute; }
        }

        /// <summary>
        /// Returns a new page instance on every call.
        /// </summary>
        public ISettingsPage CreateInstance()
        {
            return (ISettingsPage) _extension.CreateInstance();
        }
    }
}
