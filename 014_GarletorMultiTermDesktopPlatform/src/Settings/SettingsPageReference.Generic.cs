using System;
using System.Drawing;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Provides a lazy reference to an <see cref="ISettingsPage"/> type.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SettingsPageReference<T> : ISettingsPageReference where T : class, ISettingsPage, new()
    {
        /// <summary>
        /// Unlike the category reference, the page is created only by an explicit Initialize call,
        /// never on read.
        /// </summary>
        private ISettingsPageCategoryReference _category;
        private String _id;
        private String _uniqueId;
        private String _name;
        private String _description;
        private Icon _icon;
        private String _helpTopic;
        private T _lazySettingsPage;

        #region Constructors

        /// <summary>
        /// Creates an instance of the <see cref="SettingsPageReference{T}"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        public SettingsPageReference(String id, String name, String description)
        {
            _id = id;
            _name = name;
            _description = description;
        }

        /// <summary>
        /// Creates an instance of the <see cref="SettingsPageReference{T}"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        public SettingsPageReference(String id, String name, String description, String helpTopic)
            : this(id, name, description)
        {
            _helpTopic = helpTopic;
        }

        #endregion

        /// <summary>
        /// Raised when the name of the <see cref="ISettingsPageReference"/> is changed.
        /// </summary>
        public event EventHandler NameChanged;
        public event EventHandler DescriptionChanged;
        public event EventHandler IconChanged;

        #region Properties

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Falls back to Id when no unique id is set; an empty string counts as not set.
        /// </summary>
        public string UniqueId
        {
            get
            {
                if (!String.IsNullOrEmpty(_uniqueId))
                {
                    return _uniqueId;
                }

                return Id;
            }
            set { _uniqueId = value; }
        }

        public String Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnNameChanged();
            }
        }

        public String Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnDescriptionChanged();
            }
        }

        public Icon Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                OnIconChanged();
            }
        }

        public String HelpTopic
        {
            get { return _helpTopic; }
            set { _helpTopic = value; }
        }

        public ISettingsPageCategoryReference Category
        {
            get { return _category; }
            set { _category = value; }
        }
        #endregion

        #region ISettingsPageReference Members

        /// <summary>
        /// Each call creates a new page and drops the old one without disposing it, so callers
        /// check IsInitialized first.
        /// </summary>
        public void Initialize()
        {
            _lazySettingsPage = new T();
            OnSettingsPageCreated(_lazySettingsPage);
        }

        public bool IsInitialized
        {
            get { return _lazySettingsPage != null; }
        }

        /// <summary>
        /// Throws until Initialize has run, instead of creating the page on demand.
        /// </summary>
        public ISettingsPage SettingsPage
        {
            get
            {
                if (_lazySettingsPage == null)
                {
                    throw new InvalidOperationException("Settings page has not been initialized.");
                }
                return _lazySettingsPage;
            }
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// When overriden in a derived class this method is called after the <see cref="ISettingsPage"/> has been created.
        /// </summary>
        /// <param name="settingPage">The <see cref="ISettingsPage"/> that was created.</param>
        protected virtual void OnSettingsPageCreated(T settingPage)
        {
        }

        protected virtual void OnNameChanged()
        {
            if (NameChanged != null)
            {
                NameChanged(this, EventArgs.Empty);
            }
        }

        protected virtual void OnDescriptionChanged()
        {
            if (DescriptionChanged != null)
            {
                DescriptionChanged(this, EventArgs.Empty);
            }
        }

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
