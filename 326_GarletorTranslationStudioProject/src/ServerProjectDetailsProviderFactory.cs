using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
	/// <summary>
	/// Handles only projects whose ProjectType is Server.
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
			return project.ProjectType == ProjectType.Server;
		}

		#endregion
	}
}
