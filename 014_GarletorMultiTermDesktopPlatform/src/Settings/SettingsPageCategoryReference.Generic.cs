using System;
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Provides a reference to an <see cref="ISettingsPageCategory"/> type with lazy initialization support.
    /// </summary>
    /// <typeparam name="T">The type that a parameterless constructor is defined for.</typeparam>
    public class SettingsPageCategoryReference<T> : ISettingsPageCategoryReference where T : ISettingsPageCategory, new()
    {
        /// <summary>
        /// A reference stands in for a category, so trees and menus can be built without creating
        /// the category.
        /// </summary>
        private ISettingsPageCategoryReference _parent;
        private String _id;
        private String _uniqueId;
        private String _name;
        private String _description;
        private Icon _icon;
        private T _lazySettingsPageCategory;

        /// <summary>
        /// Creates an instance of the <see cref="SettingsPageCategoryReference{T}"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        public SettingsPageCategoryReference(String id, String name, String description)
            : this(id, name, description, null)
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="SettingsPageCategoryReference{T}"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        /// <param name="helpTopic">The help topic.</param>
        public SettingsPageCategoryReference(String id, String name, String description, String helpTopic)
        {
            _id = id;
            _name = name;
            _description = description;
            // HelpTopic has a private setter, so it is fixed after construction.
            HelpTopic = helpTopic;
        }

        #region Events

        public event EventHandler NameChanged;
        public event EventHandler DescriptionChanged;
        public event EventHandler IconChanged;

        #endregion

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

        public String HelpTopic { get; private set; }

        /// <summary>
        /// True only once the category exists and has itself been initialized; creating it through
        /// SettingsPageCategory is not enough.
        /// </summary>
        public bool IsInitialized
        {
            get { return (_lazySettingsPageCategory != null && _lazySettingsPageCategory.IsInitialized); }
        }

        public ISettingsPageCategoryReference Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Gets the <see cref="ISettingsPageCategory"/> that the reference represents.
        /// </summary>
        /// <remarks>The first time this property is accessed the settings page category is created.</remarks>
        public ISettingsPageCategory SettingsPageCategory
        {
            // Created on first access with the parameterless constructor; later reads return the
            // same instance. The access is not synchronized.
            get
            {
                if (_lazySettingsPageCategory == null)
                {
                    // create the settings page category
                    _lazySettingsPageCategory = new T();

                    // raise event
                    OnSettingsPageCategoryCreated(_lazySettingsPageCategory);
                }

                return _lazySettingsPageCategory;
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// When overriden in a derived class this method is called after the <see cref="ISettingsPageCategory"/> has been created.
        /// </summary>
        /// <param name="settingPageCategory">The <see cref="ISettingsPageCategory"/> that was created.</param>
        protected virtual void OnSettingsPageCategoryCreated(T settingPageCategory)
        {
        }

        /// <summary>
        /// Raised after every set, even when the new name equals the old one.
        /// </summary>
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
