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

		public string Name { get; }

		public string Value { get; }
	}
}
