using Garletor.ProjectApi;
using System;
using System.IO;

namespace Garletor.TranslationStudio.Packaging.Convertors.Tms
{
	internal static class ProjectApiUtilities
	{
		public static ILocalProjectServer GetProjectServer()
		{
			IApplication application = ApplicationFactory.CreateApplication();
			// A new GUID on every call keeps separate servers from sharing a folder.
			string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			string localUser = Environment.UserDomainName + "\\" + Environment.UserName;
			return application.GetLocalProjectServer(tempPath, localUser);
		}

		public static void RemoveProjectServer(ILocalProjectServer localProjectServer)
		{
			IApplication application = localProjectServer.Application;
			// Checked first because Directory.Delete throws when the folder is missing.
			if (Directory.Exists(localProjectServer.LocalDataFolder))
			{
				Directory.Delete(localProjectServer.LocalDataFolder, true);
			}
			application.RemoveLocalProjectServer(localProjectServer);
		}
	}
}
