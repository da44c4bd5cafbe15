/*
 * A job request that also exposes the package operation it concerns.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging
{
	public interface IPackageOperationJobRequest : IJobRequest
	{
		IPackageOperation PackageOperation { get; }
	}

}
