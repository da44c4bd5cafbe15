namespace Garletor.Desktop.Platform.Settings
{
	/// <summary>
	/// A reference to a settings page category of type <typeparamref name="T"/>, made through the program's container
	/// when it is first asked for; <see cref="OnSettingsPageCategoryCreated(T)"/> hands it what it works on.
	/// </summary>
	public class SettingsPageCategoryReference<T> : SettingsPageCategoryReference where T : class, ISettingsPageCategory
	{
		public SettingsPageCategoryReference(string id, string name, string description)
			: this(id, name, description, null)
		{
		}

		public SettingsPageCategoryReference(string id, string name, string description, string helpTopic)
			: base(id, name, description, helpTopic, typeof(T))
		{
		}

		protected override void OnSettingsPageCategoryCreated()
		{
			base.OnSettingsPageCategoryCreated();
			OnSettingsPageCategoryCreated((T)SettingsPageCategory);
		}

		/// <summary>
		/// Called once the category is made.
		/// </summary>
		protected virtual void OnSettingsPageCategoryCreated(T category)
		{
		}
	}
}
