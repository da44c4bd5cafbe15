namespace Garletor.Desktop.Platform.Controls.Summary
{
	/// <summary>
	/// A line of a summary section: what it tells (empty where it goes on the line above) and its value.
	/// </summary>
	public class DetailEntry
	{
		public DetailEntry(string name, string value)
		{
			Name = name;
			Value = value;
		}

		/// <summary>
		/// A line with a picture beside its value (an image source; kept as an object so that
		/// the class loads where WPF doesn't).
		/// </summary>
		public DetailEntry(string name, string value, object icon) : this(name, value)
		{
			Icon = icon;
		}

		public string Name { get; }

		public string Value { get; }

		public object Icon { get; }
	}
}
