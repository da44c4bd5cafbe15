using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
	/// <summary>
	/// Handles server projects: those whose ProjectType is Server and the published ones (304's projects give only Local
	/// or InPlace as their type, published or not).
	/// </summary>
	public class ServerProjectDetailsProviderFactory : IProjectDetailsProviderFactory
	{
		#region IProjectDetailsProviderFactory Members

		public IGeneralProjectDetailsProvider CreateProjectDetailsProvider()
		{
			return new ServerProjectDetailsProvider();
		}

		public bool IsProjectSupported(IProject project)
		{
			return project.ProjectType == ProjectType.Server || project.IsPublished;
		}

		#endregion
	}
}
