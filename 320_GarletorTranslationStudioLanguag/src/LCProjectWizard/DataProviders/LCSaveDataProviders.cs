/*
 * Bundles the two providers used when the wizard saves, the project provider and the file
 * management provider, both fixed at construction and exposed read-only.
 */
namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
	public class LCSaveDataProviders : ILCSaveDataProviders
	{
		private readonly IProjectProvider _projectProvider;
		private readonly IFileManagementProvider _fileManagementProvider;

		public LCSaveDataProviders(IProjectProvider projectProvider, IFileManagementProvider fileManagementProvider)
		{
			_projectProvider = projectProvider;
			_fileManagementProvider = fileManagementProvider;
		}

		public IProjectProvider ProjectProvider => _projectProvider;

		public IFileManagementProvider FileManagementProvider => _fileManagementProvider;
	}
}
