using Garletor.ProjectApi;
using Garletor.ProjectApi.API;

namespace Garletor.TranslationStudio.ProjectManagement.PublicAPI
{
	/// <summary>
	/// Makes the public form of a project's language file; a file that is no language file (null) stays null.
	/// </summary>
	internal class PublicApiFilesBuilder : IPublicApiFilesBuilder
	{
		public MideLix.API.Projects.IProjectFile Build(ILanguageFile file)
		{
			if (file == null)
			{
				return null;
			}

			return new PublicProjectFile
			{
				Id = file.Guid,
				ProjectId = file.Project?.Guid ?? default,
				Name = file.Filename,
				PathInProject = file.PathInProject,
				LocalFilePath = file.LocalFilePath,
				Language = file.Language?.IsoAbbreviation,
				IsSource = file.IsSource
			};
		}
	}
}
