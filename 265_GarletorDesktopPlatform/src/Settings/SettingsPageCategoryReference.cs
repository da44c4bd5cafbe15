using System;
using System.Drawing;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.Desktop.Platform.Settings
{
	/// <summary>
	/// Class created by settings page categories to inform the settings dialog about the page category. 
	/// </summary>
	public class SettingsPageCategoryReference : ISettingsPageCategoryReference 
	{
		private ISettingsPageCategory _category;
		private readonly Type _categoryType;
		private ISettingsPageCategoryReference _parent;
		private string _id;
		private string _uniqueId;
		private string _name;
		private string _description;
		private Icon _icon;

		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsPageCategoryReference" /> class.
		/// </summary>
		/// <param name="category">The settings page category <see cref="ISettingsPageCategory"/> instance.</param>
		/// <param name="id">The setting page category identifier.</param>
		/// <param name="name">The setting page category name.</param>
		/// <param name="description">The setting page category description.</param>
		public SettingsPageCategoryReference(ISettingsPageCategory category, string id, string name,
											 string description)
			: this(category, id, name, description, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsPageCategoryReference" /> class.
		/// </summary>
		/// <param name="category">The settings page category <see cref="ISettingsPageCategory"/> instance.</param>
		/// <param name="id">The setting page category identifier.</param>
		/// <param name="name">The setting page category name.</param>
		/// <param name="description">The setting page category description.</param>
		/// <param name="helpTopic">The setting page category help topic.</param>
		public SettingsPageCategoryReference(ISettingsPageCategory category, string id, string name,
											 string description, string helpTopic)
		{
			// Unlike SettingsPageReference, nothing is validated here, so id, name and category
			// may be null.
			_category = category;
			_id = id;
			_name = name;
			_description = description;

			// HelpTopic can be set only here. The four-argument constructor passes null.
			HelpTopic = helpTopic;
		}

		/// <summary>
		/// A reference to a category of the given type, made through the program's container when it is first asked for.
		/// </summary>
		protected SettingsPageCategoryReference(string id, string name, string description, string helpTopic, Type categoryType)
			: this(null, id, name, description, helpTopic)
		{
			_categoryType = categoryType;
		}

		/// <summary>
		/// A reference to a category the program registers with its metadata: the category is made, through the
		/// program's container, when it is first asked for.
		/// </summary>
		public SettingsPageCategoryReference(ISettingsPageCategoryMetadata settingsPageCategoryMetadata)
			: this(null, settingsPageCategoryMetadata.Id, settingsPageCategoryMetadata.Name, settingsPageCategoryMetadata.Description,
				settingsPageCategoryMetadata.HelpTopic)
		{
			_categoryType = settingsPageCategoryMetadata.SettingsPageCategoryType;
			_icon = settingsPageCategoryMetadata.Icon;
		}

		#region ISettingsPageCategoryReference members

		/// <summary>
		/// Occurs when the settings page category name property changed.
		/// </summary>
		public event EventHandler NameChanged;

		/// <summary>
		/// Occurs when the settings page category description property changed.
		/// </summary>
		public event EventHandler DescriptionChanged;

		/// <summary>
		/// Occurs when the settings page category icon property changed.
		/// </summary>
		public event EventHandler IconChanged;

		/// <summary>
		/// Gets the setting page category identifier.
		/// </summary>
		public string Id
		{
			get { return _id; }
			// Changing Id raises no event, unlike Name, Description and Icon.
			set { _id = value; }
		}

		/// <summary>
		/// The setting page category unique identifier.
		/// </summary>
		public string UniqueId
		{
            // Falls back to Id when no unique id is set or it is empty. For example, Id "general"
            // with no UniqueId gives "general".
            get { return !string.IsNullOrEmpty(_uniqueId) ? _uniqueId : Id; }
			set { _uniqueId = value; }
		}

		/// <summary>
		/// Gets or sets the setting page category name.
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
				// The event is raised on every set, even when the value is unchanged.
				OnNameChanged();
			}
		}

		/// <summary>
		/// Gets or sets the setting page category description.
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
		/// Gets or sets the setting page category icon.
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
		/// Gets the setting page category help topic.
		/// </summary>
		public string HelpTopic { get; private set; }

		/// <summary>
		/// Gets or sets the setting page category container.
		/// </summary>
		public ISettingsPageCategoryReference Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		/// <summary>
		/// Gets the setting page category <see cref="ISettingsPageCategory"/> instance.
		/// </summary>
		public ISettingsPageCategory SettingsPageCategory
		{
			get
			{
				if (_category == null && _categoryType != null)
				{
					_category = (ISettingsPageCategory)StudioPluginManager.Resolve<IContainer>().GetInstance(_categoryType);
					OnSettingsPageCategoryCreated();
				}
				return _category;
			}
		}

		/// <summary>
		/// Gets if this setting page category has been initialized.
		/// </summary>
		public bool IsInitialized
		{
			// Reports false when there is no category instance. Otherwise it reflects the
			// category's own flag.
			get { return _category != null && _category.IsInitialized; }
		}

		#endregion

		/// <summary>
		/// Called when a category registered with its metadata has been made, before it is used.
		/// </summary>
		protected virtual void OnSettingsPageCategoryCreated()
		{
		}

		#region Events

		/// <summary>
		/// Called when the setting page category name property has changed.
		/// </summary>
		protected virtual void OnNameChanged()
		{
			if (NameChanged != null)
			{
				NameChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called when the setting page category description property has changed.
		/// </summary>
		protected virtual void OnDescriptionChanged()
		{
			if (DescriptionChanged != null)
			{
				DescriptionChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when the setting page category icon property has changed.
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
