using System;
using System.Drawing;
using Garletor.Core.Settings;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Implementation.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// Represents a reference to a plug-in settings page.
    /// </summary>
    public class PluginSettingsPageReference : ISettingsPageReference
    {
        /// <inheritdoc />
        public bool IsReadOnly { get; set; }

        #region Private Members

        private ISettingsPageCategory _settingsPageCategory;
        private SettingsPageDescriptor _descriptor;
        /// <summary>
        /// This stays null until Initialize runs. Unlike the category reference, reading
        /// SettingsPage never creates the page.
        /// </summary>
        private ISettingsPage _lazySettingsPage;
        private string _name;
        private string _description;
        private Icon _icon;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginSettingsPageReference"/> class.
        /// </summary>
        /// <param name="settingsPageCategory">Settings page category implementation.</param>
        /// <param name="settingsPageExtension">Settings page extension.</param>
        public PluginSettingsPageReference(ISettingsPageCategory settingsPageCategory, IExtension settingsPageExtension)
        {
            _settingsPageCategory = settingsPageCategory;
            // The category is stored as given. Category dereferences it and its site on every
            // read, so it must be non-null and sited by then.
            _descriptor = new SettingsPageDescriptor(settingsPageExtension);
            _name = _descriptor.Name;
            _description = _descriptor.Description;
            _icon = _descriptor.Icon;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginSettingsPageReference"/> class.
        /// </summary>
        /// <param name="settingsPageCategory">Settings page category implementation.</param>
        /// <param name="descriptor">Settings page descriptor.</param>
        internal PluginSettingsPageReference(ISettingsPageCategory settingsPageCategory, SettingsPageDescriptor descriptor)
        {
            _settingsPageCategory = settingsPageCategory;
            _descriptor = descriptor;
            _name = _descriptor.Name;
            _description = _descriptor.Description;
            _icon = _descriptor.Icon;
        }

        #endregion

        #region ISettingsPageReference Members

        /// <summary>The reference name has changed.</summary>
        public event EventHandler NameChanged;

        /// <summary>The reference description has changed.</summary>
        public event EventHandler DescriptionChanged;

        /// <summary>The reference icon has changed.</summary>
        public event EventHandler IconChanged;

        /// <summary>
        /// Gets the settings page reference identifier.
        /// </summary>
        public string Id
        {
            get { return _descriptor.Id; }
        }

        /// <summary>
        /// Gets the settings page unique reference identifier.
        /// </summary>
        public string UniqueId
        {
            get { return Id; }
        }

        /// <summary>
        /// Gets or sets the settings page reference name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // NameChanged is raised on every assignment, even when the value is unchanged.
                // Description and Icon behave the same way.
                _name = value;
                OnNameChanged();
            }
        }

        /// <summary>
        /// Gets or sets the settings page reference description (optional).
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
        /// Gets or sets the settings page reference icon (optional).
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
        public string HelpTopic
        {
            // Unlike the category reference, the help topic is read from the descriptor on each
            // access.
            get { return _descriptor.HelpTopic; }
        }

        /// <summary>
        /// Gets or sets the settings page reference category of this reference.
        /// </summary>
        public ISettingsPageCategoryReference Category
        {
            get { return _settingsPageCategory.Site.Reference; }
            // The category is fixed at construction, so reassigning it is rejected.
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the settings page.
        /// </summary>
        public ISettingsPage SettingsPage
        {
            get
            {
                // Callers must call Initialize first, or check IsInitialized, to avoid this
                // exception.
                if (_lazySettingsPage == null)
                {
                    throw new InvalidOperationException("Settings page has not been initialized.");
                }

                return _lazySettingsPage;
            }
        }

        /// <summary>
        /// Initializes the settings page reference.
        /// </summary>
        /// <remarks>Only invoke this method, if the settings page reference
        /// has not been initialized.
        /// <see cref="ISettingsPageReference.IsInitialized"/>.</remarks>
        public void Initialize()
        {
            // Each call creates a new page and replaces any previous one, so a second call
            // discards the first. That is why the remark says to check IsInitialized first.
            _lazySettingsPage = _descriptor.CreateInstance();
            // The hook runs after the field is set, so inside an override SettingsPage returns the
            // new instance and IsInitialized is already true.
            OnSettingsPageCreated();
        }

        /// <summary>
        /// Settings page created event handler.
        /// </summary>
        protected virtual void OnSettingsPageCreated()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the settings page reference has been initialized.
        /// </summary>
        public bool IsInitialized
        {
            get { return (_lazySettingsPage != null); }
        }

        /// <summary>
        /// Gets the settings page attribute.
        /// </summary>
        public SettingsPageAttribute SettingsPageAttribute
        {
            get { return _descriptor.SettingsPageAttribute; }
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
