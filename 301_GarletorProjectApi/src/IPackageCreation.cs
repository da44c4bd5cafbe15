using System;

namespace Garletor.ProjectApi
{
	/// <summary>
	/// Represents a package creation operation
	/// </summary>
    public interface IPackageCreation : IPackageOperation
	{                   				
        /// <summary>
        /// Writes the created package to the given file path.
        /// </summary>
        void DownloadPackage(String destinationFilePath);
	}
}
