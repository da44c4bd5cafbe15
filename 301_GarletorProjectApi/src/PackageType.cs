/*
 * Declares the package operation status callback, the status values a package operation can have,
 * and whether a package is a project package or a return package.
 */
namespace Garletor.ProjectApi
{
	public delegate void PackageOperationStatusChangedEventHandler(IPackageOperation packageOperation, PackageStatus status);

	public enum PackageStatus
	{
		/// <summary>
		/// Invalid is the zero value, so an unset status reads as Invalid.
		/// </summary>
		Invalid,
		NotStarted,
		Scheduled,
		InProgress,
		Failed,
		Completed,
		Cancelling,
		Cancelled
	}

	public enum PackageType
	{
		ProjectPackage,
		ReturnPackage
	}
}
