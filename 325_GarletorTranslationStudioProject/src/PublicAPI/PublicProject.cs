using System.Collections.Generic;
using MideLix.API.ProjectManagement;
using MideLix.API.Projects;

namespace Garletor.TranslationStudio.ProjectManagement.PublicAPI
{
	/// <summary>
	/// A project as add-on packages see it: its information and its language files, taken when it was built.
	/// </summary>
	internal class PublicProject : IProject
	{
		public PublicProject(IProjectInfo projectInfo, IEnumerable<IProjectFile> files)
		{
			ProjectInfo = projectInfo;
			Files = files;
		}

		public IProjectInfo ProjectInfo { get; }

		public IEnumerable<IProjectFile> Files { get; }
	}
}
