using System;
using System.Drawing;
using Garletor.Core.Settings;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Implementation.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// Represents a reference to a plug-in settings page category.
    /// </summary>
    public class PluginSettingsPageCategoryReference : ISettingsPageCategoryReference
    {
        #region Private Members

        /// <summary>
        /// The descriptor stays the source of Id, LazyInit and the attribute. Name, description and
        /// icon are copied from it once and can then be overridden without changing it.
        /// </summary>
        private SettingsPageCategoryDescriptor _descriptor;
        /// <summary>
        /// This stays null until SettingsPageCategory is first read. IsInitialized depends on that.
        /// </summary>
        private ISettingsPageCategory _lazySettingsPageCategory;
        private ISettingsPageCategory _parent;
        private string _name;
        private string _description;
        private Icon _icon;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginSettingsPageCategoryReference"/> class.
        /// </summary>
        /// <param name="parent">Parent settings page category implementation.</param>
        /// <param name="descriptor">Settings page category descriptor.</param>
        internal PluginSettingsPageCategoryReference(ISettingsPageCategory parent, SettingsPageCategoryDescriptor descriptor)
        {
            _parent = parent;
            _descriptor = descriptor;
            // The descriptor must be non-null. A null one throws NullReferenceException here, not
            // ArgumentNullException.
            _name = _descriptor.Name;
            _description = _descriptor.Description;
            _icon = _descriptor.Icon;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginSettingsPageCategoryReference"/> class.
        /// </summary>
        /// <param name="parent">Parent settings page category implementation.</param>
        /// <param name="settingsPageCategoryExtension">Settings page category extension.</param>
        public PluginSettingsPageCategoryReference(ISettingsPageCategory parent, IExtension settingsPageCategoryExtension)
        {
            _parent = parent;
            _descriptor = new SettingsPageCategoryDescriptor(settingsPageCategoryExtension);
            _name = _descriptor.Name;
            _description = _descriptor.Description;
            _icon = _descriptor.Icon;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginSettingsPageCategoryReference"/> class.
        /// </summary>
        /// <param name="parent">Parent settings page category implementation.</param>
        /// <param name="settingsPageCategoryId">Id of the settings page category of the attribute type 'UserSettingsPageCategory'.</param>
        public PluginSettingsPageCategoryReference(ISettingsPageCategory parent, string settingsPageCategoryId)
        {
            _parent = parent;

            // Find extension with specified id
            IExtension extension = null;
            // Only extensions registered under UserSettingsPageCategoryAttribute are searched. Ids
            // are compared with case-sensitive ordinal equality, and the first match wins if
            // several share an id.
            IExtensionPoint extentionPoint =Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.PluginRegistry.GetExtensionPoint<UserSettingsPageCategoryAttribute>();
            foreach (IExtension item in extentionPoint.Extensions)
            {
                if (item.ExtensionAttribute.Id == settingsPageCategoryId)
                {
                    extension = item;
                    break;
                }
            }
            // An unknown id fails construction. Otherwise the reference would have no descriptor,
            // and Id, LazyInit and the attribute getters would all dereference null.
            if (extension == null)
            {
                throw new ArgumentException("The specified plug-in settings page category could not be found.", "settingsPageCategoryId");
            }

            _descriptor = new SettingsPageCategoryDescriptor(extension);
            _name = _descriptor.Name;
            _description = _descriptor.Description;
            _icon = _descriptor.Icon;
        }

        #endregion

        #region ISettingsPageCategory Members

        /// <summary>The reference name has changed.</summary>
        public event EventHandler NameChanged;

        /// <summary>The reference description has changed.</summary>
        public event EventHandler DescriptionChanged;

        /// <summary>The reference icon has changed.</summary>
        public event EventHandler IconChanged;

        /// <summary>
        /// Gets the settings page category reference identifier.
        /// </summary>
        public string Id
        {
            get { return _descriptor.Id; }
        }

        /// <summary>
        /// Gets the settings page category reference unique identifier.
        /// </summary>
        public string UniqueId
        {
            // UniqueId is simply Id, so two references built from the same extension share it.
            get { return Id; }
        }

        /// <summary>
        /// Gets or sets the settings page category reference name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            // NameChanged is raised on every assignment, even when the value is unchanged.
            // Description and Icon behave the same way.
            set
            {
                _name = value;
                OnNameChanged();
            }
        }

        /// <summary>
        /// Gets or sets the settings page category reference description (optional).
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnDescriptionChanged();
            }
        }

        /// <summary>
        /// Gets or sets the settings page category reference icon (optional).
        /// </summary>
        public Icon Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                OnIconChanged();
            }
        }

        /// <summary>
        /// URL to be used to find help content about this reference.
        /// </summary>
        /// <remarks>
        /// Follows the URL format used for invoking help topics by id from the the Studio help system.  
        /// For example, if the help is a compiled Microsoft Help 2.0 (.HxS) file, the URL format
        /// would be something like 'ms-help://MSHelpURL@{PLUGIN_ID}/help/{TOPIC_ID}' where {PLUGIN_ID} 
        /// is the id of the plug-in installing this reference and {TOPIC_ID} is the topic itself, which
        /// must be in 'TopicID' format. For details see {'TopicID' definition URL}.</remarks>
        public string HelpTopic { get; private set; }

        /// <summary>
        /// Gets or sets the parent settings page category reference of this settings page category reference (optional).
        /// </summary>
        public ISettingsPageCategoryReference Parent
        {
            // The parent's reference is looked up through its site on every read, so a parent
            // without a site throws here. The parent is fixed at construction, which is why the
            // setter throws.
            get { return (_parent != null) ? _parent.Site.Reference : null; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the settings page category.
        /// </summary>
        public ISettingsPageCategory SettingsPageCategory
        {
            get
            {
                if (_lazySettingsPageCategory == null)
                {
                    // The instance is created on first read only. The hook runs after the field is
                    // set, so an override that reads SettingsPageCategory gets this instance and
                    // does not create another.
                    _lazySettingsPageCategory = _descriptor.CreateInstance();
                    OnSettingsPageCategoryCreated();
                }
                return _lazySettingsPageCategory;
            }
        }

        /// <summary>
        /// Settings page category created event handler.
        /// </summary>
        protected virtual void OnSettingsPageCategoryCreated()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the settings page category reference has been initialized.
        /// </summary>
        public bool IsInitialized
        {
            // Reading this never creates the category. It is true only once the instance exists
            // and reports itself initialized.
            get { return _lazySettingsPageCategory != null && _lazySettingsPageCategory.IsInitialized; }
        }

        /// <summary>
        /// Gets a value indicating whether the settings page category is lazy initializable.
        /// </summary>
        public bool LazyInit
        {
            // LazyInit comes only from the descriptor, and the getter above does not consult it.
            get { return _descriptor.LazyInit; }
        }

        /// <summary>
        /// Gets the settings page category attribute.
        /// </summary>
        public SettingsPageCategoryAttribute SettingsPageCategoryAttribute
        {
            get { return _descriptor.SettingsPageCategoryAttribute; }
        }

        #endregion

        #region Event Raisers

        /// <summary>
        /// Raises the <see cref="NameChanged"/> event.
        /// </summary>
        protected virtual void OnNameChanged()
        {
            if (NameChanged != null)
            {
                NameChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the <see cref="DescriptionChanged"/> event.
        /// </summary>
        protected virtual void OnDescriptionChanged()
        {
            if (DescriptionChanged != null)
            {
                DescriptionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the <see cref="IconChanged"/> event.
        /// </summary>
        protected virtual void OnIconChanged()
        {
            if (IconChanged != null)
            {
                IconChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
