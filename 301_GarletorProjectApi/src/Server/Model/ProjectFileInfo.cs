using System;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// A project file to add to or update on the server, with its language files.
	/// </summary>
	public class ProjectFileInfo
	{
		public ProjectFileAction Action { get; set; }

		public Guid ProjectFileId { get; set; }

		public string Name { get; set; }

		public string Path { get; set; }

		public ProjectFileRole Role { get; set; }

		public string FilterDefinition { get; set; }

		public LanguageFileInfo[] NewLanguageFileInfo { get; set; }
	}
}
