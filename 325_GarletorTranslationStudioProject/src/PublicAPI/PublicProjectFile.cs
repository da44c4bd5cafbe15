using System;
using MideLix.API.Projects;

namespace Garletor.TranslationStudio.ProjectManagement.PublicAPI
{
	/// <summary>
	/// A language file as add-on packages see it; setters are internal so only this assembly fills it in.
	/// </summary>
	internal class PublicProjectFile : IProjectFile
	{
		public Guid Id { get; internal set; }
		public Guid ProjectId { get; internal set; }
		public string Name { get; internal set; }
		public string PathInProject { get; internal set; }
		public string LocalFilePath { get; internal set; }
		public string Language { get; internal set; }
		public bool IsSource { get; internal set; }
	}
}
