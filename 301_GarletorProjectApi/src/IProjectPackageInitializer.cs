/*
 * Declares how package projects are created, opened from a package file, and how local temporary
 * files are cleared. The two Create overloads differ only in whether they also take the creation
 * time and creating user, and the two OpenFrom overloads differ by a license override flag.
 */
using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
	public interface IProjectPackageInitializer
	{
		IPackageProject Create(string name, PackageType packageType, Language sourceLanguage, string localDataFolder, Guid originalProjectGuid);

		IPackageProject Create(string name, PackageType packageType, Language sourceLanguage, string localDataFolder,
			Guid originalProjectGuid, DateTime projectCreatedAt, IUser projectCreatedBy);

		IPackageProject OpenFrom(string packageFilePath);
		IPackageProject OpenFrom(string packageFilePath, bool licenseOverrideRequired);
		void ClearLocalTemporaryFiles();
	}
}
