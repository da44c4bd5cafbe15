namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels
{
	/// <summary>
	/// A phase of the server's workflow as the phases header shows it: its name, the name shown and its colour.
	/// </summary>
	public class ProjectPhaseItem
	{
		public ProjectPhaseItem(string name, string displayName, string color)
		{
			Name = name;
			DisplayName = displayName;
			Color = color;
		}

		public string Name { get; }

		public string DisplayName { get; }

		public string Color { get; }
	}
}
