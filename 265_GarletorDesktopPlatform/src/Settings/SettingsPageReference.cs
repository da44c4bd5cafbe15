using System;
using System.Drawing;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Settings
{
	/// <summary>
	/// Class to use by settings pages to inform the settings dialog about the page. 
	/// </summary>
	public class SettingsPageReference : ISettingsPageReference
	{
        /// <inheritdoc />
        public bool IsReadOnly { get; set; }

		private ISettingsPageCategoryReference _category;
		private string _id;
		private string _uniqueId;
		private string _name;
		private string _description;
		private Icon _icon;
		private string _helpTopic;

		/// <summary>
		/// Exactly one of these is set by the constructors: a ready instance, or a type name to
		/// instantiate in Initialize.
		/// </summary>
		private string _settingsPageTypeName;
		private ISettingsPage _settingsPage;
		private bool _isInitialized;

		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsPageReference" /> class.
		/// </summary>
		/// <param name="settingsPage">The <see cref="ISettingsPage"/> instance.</param>
		/// <param name="id">The setting page identifier.</param>
		/// <param name="name">The setting page name.</param>
		/// <param name="description">The setting page description.</param>
		/// <param name="helpTopic">The setting page help topic.</param>
		public SettingsPageReference(ISettingsPage settingsPage, string id, string name, string description,
									 string helpTopic) : this(settingsPage, id, name, description)
		{
			_helpTopic = helpTopic;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsPageReference" /> class.
		/// </summary>
		/// <param name="settingsPage">The <see cref="ISettingsPage"/> instance.</param>
		/// <param name="id">The setting page identifier.</param>
		/// <param name="name">The setting page name.</param>
		/// <param name="description">The setting page description.</param>
		public SettingsPageReference(ISettingsPage settingsPage, string id, string name, string description)
		{
			// Id and name must be non-empty. Description may be null.
			Validation.NotNull(settingsPage, nameof(settingsPage));
			Validation.NotNullOrEmpty(id, nameof(id));
			Validation.NotNullOrEmpty(name, nameof(name));

			_settingsPage = settingsPage;
			_id = id;
			_name = name;
			_description = description;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsPageReference" /> class.
		/// </summary>
		/// <param name="settingsPageTypeName">The setting page assembly qualified type name.</param>
		/// <param name="id">The setting page identifier.</param>
		/// <param name="name">The setting page name.</param>
		/// <param name="description">The setting page description.</param>
		/// <param name="helpTopic">The setting page help topic.</param>
		public SettingsPageReference(string settingsPageTypeName, string id, string name, string description,
									 string helpTopic) : this(settingsPageTypeName, id, name, description)
		{
			_helpTopic = helpTopic;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsPageReference" /> class.
		/// </summary>
		/// <param name="settingsPageTypeName">The setting page assembly qualified type name.</param>
		/// <param name="id">The setting page identifier.</param>
		/// <param name="name">The setting page name.</param>
		/// <param name="description">The setting page description.</param>
		public SettingsPageReference(string settingsPageTypeName, string id, string name, string description)
		{
			// Only null is rejected here. A type name that cannot be resolved fails later, in
			// Initialize.
			Validation.NotNull(settingsPageTypeName, nameof(settingsPageTypeName));
			Validation.NotNullOrEmpty(id, nameof(id));
			Validation.NotNullOrEmpty(name, nameof(name));

			_settingsPageTypeName = settingsPageTypeName;
			_id = id;
			_name = name;
			_description = description;
		}

		#region ISettingsPageReference members

		/// <summary>
		/// Occurs when the settings page name property changed.
		/// </summary>
		public event EventHandler NameChanged;

		/// <summary>
		/// Occurs when the settings page description property changed.
		/// </summary>
		public event EventHandler DescriptionChanged;

		/// <summary>
		/// Occurs when the settings page icon property changed.
		/// </summary>
		public event EventHandler IconChanged;

		/// <summary>
		/// Gets the setting page identifier.
		/// </summary>
		public string Id
		{
			get { return _id; }
			// The setter skips the non-empty check that the constructors apply.
			set { _id = value; }
		}

		/// <summary>
		/// Gets the setting page unique identifier.
		/// </summary>
		public string UniqueId
		{
            get { return !string.IsNullOrEmpty(_uniqueId) ? _uniqueId : Id; }
			set { _uniqueId = value; }
		}

		/// <summary>
		/// Gets or sets the setting page name.
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
				OnNameChanged();
			}
		}

		/// <summary>
		/// Gets or sets the setting page description.
		/// </summary>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
				OnDescriptionChanged();
			}
		}

		/// <summary>
		/// Gets or sets the setting page icon.
		/// </summary>
		public Icon Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
				OnIconChanged();
			}
		}

		/// <summary>
		/// Gets or sets the setting page help topic.
		/// </summary>
		public string HelpTopic
		{
			get
			{
				return _helpTopic;
			}
			set
			{
				_helpTopic = value;
			}
		}

		/// <summary>
		/// Gets or sets the setting page category container.
		/// </summary>
		public ISettingsPageCategoryReference Category
		{
			get
			{
				return _category;
			}
			set
			{
				_category = value;
			}
		}

		/// <summary>
		/// Initializes this setting page reference.
		/// </summary>
		public void Initialize()
		{
			// When an instance was supplied, or a previous call succeeded, nothing is loaded and
			// only the flag is set.
			if (_settingsPage == null)
			{
				Type settingsPageType;
				try
				{
					// throwOnError is true, so an unresolvable name throws here, and it is wrapped
					// in a StudioException.
					settingsPageType = Type.GetType(_settingsPageTypeName, true);
				}
				catch (Exception exc)
				{
					throw new StudioException("Failed to load settings page type.", exc);
				}

				object instance;

				try
				{
					// The type needs a public parameterless constructor.
					instance = Activator.CreateInstance(settingsPageType);
				}
				catch (Exception exc)
				{
					throw new StudioException("Failed to create settings page.", exc);
				}

				// A created object that is not an ISettingsPage throws ArgumentException
				// unwrapped, and it is not kept.
				_settingsPage = instance as ISettingsPage;

				if (_settingsPage == null)
				{
					throw new ArgumentException("The specified settings page type does not implement ISettingsPage.");
				}
			}

			// This is reached only on success. After a failure the flag stays false and the next
			// call tries loading again.
			_isInitialized = true;
		}

		/// <summary>
		/// Gets if this setting page reference has been initialized.
		/// </summary>
		public bool IsInitialized
		{
			get { return _isInitialized; }
		}

		/// <summary>
		/// Gets the <see cref="ISettingsPage"/> instance.
		/// </summary>
		public ISettingsPage SettingsPage
		{
			get
			{
				// Throws until Initialize has run, even when the instance was passed to the
				// constructor.
				if(!IsInitialized)
				{
					throw new InvalidOperationException("Settings page has not been initialized.");
				}

				return _settingsPage;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Called when the setting page name property has changed.
		/// </summary>
		protected virtual void OnNameChanged()
		{
			if (NameChanged != null)
			{
				NameChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called when the setting page description property has changed.
		/// </summary>
		protected virtual void OnDescriptionChanged()
		{
			if (DescriptionChanged != null)
			{
				DescriptionChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called when the setting page icon property has changed.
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
