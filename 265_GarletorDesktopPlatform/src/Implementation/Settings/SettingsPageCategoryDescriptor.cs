using System.Drawing;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    /// <summary>
    /// Descriptor for settings page category extensions.
    /// </summary>
    internal class SettingsPageCategoryDescriptor : ITopologicalSortable
    {
        #region member variables
        private IExtension _extension;
        private SettingsPageCategoryAttribute _attribute;
        private string _id;
        private string _name;
        private string _description;
        private Icon _icon;
        private string _insertBefore;
        private string _insertAfter;
        private bool _lazyInit;
        #endregion

        #region ctor
        /// <summary>
        /// Creates an instance of SettingsPageCategoryDescriptor.
        /// </summary>
        /// <param name="extension">The extension.</param>
        public SettingsPageCategoryDescriptor(IExtension extension)
        {
            _extension = extension;
            // Throws InvalidCastException when the extension attribute is not a
            // SettingsPageCategoryAttribute. The attribute values are read once, here.
            _attribute = (SettingsPageCategoryAttribute) _extension.ExtensionAttribute;
            _id = _attribute.Id;
            _name = _attribute.Name;
            _description = _attribute.Description;
            _insertBefore = _attribute.InsertBefore;
            _insertAfter = _attribute.InsertAfter;
            // The icon is loaded from the plug-in's resources only when the attribute names one.
            // Otherwise it stays null.
            _icon = _attribute.Icon != null ? _extension.Plugin.GetPluginResource<Icon>(_attribute.Icon) : null;
            _lazyInit = _attribute.LazyInit;
        }
        #endregion
        #region ISettingsPageCategoryDescriptor Members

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

        /// <summary>
        /// Unlike the other values, this is read from the attribute on every access.
        /// </summary>
        public string ParentSettingsPageCategoryId
        {
            get { return _attribute.ParentSettingsPageCategoryId; }
        }

        public bool LazyInit
        {
            get { return _lazyInit; }
        }

        public SettingsPageCategoryAttribute SettingsPageCategoryAttribute
        {
            // Re-reads and re-casts the extension attribute on every call.
            get { return (SettingsPageCategoryAttribute)_extension.ExtensionAttribute; }
        }
        #endregion

        #region ITopologicalSortable Members

        /// <summary>
        /// The priority is always 0, so the order comes only from the InsertBefore and InsertAfter
        /// ids.
        /// </summary>
        public int Priority
        {
            get { return 0; }
        }

        public string InsertBefore
        {
            get { return _insertBefore; }
        }

        public string InsertAfter
        {
            get { return _insertAfter; }
        }

        #endregion

        #region ISettingsPageCategoryDescriptor Members

        /// <summary>
        /// Creates a new category instance on every call.
        /// </summary>
        public ISettingsPageCategory CreateInstance()
        {
            return (ISettingsPageCategory) _extension.CreateInstance();
        }

        #endregion
    }
}
