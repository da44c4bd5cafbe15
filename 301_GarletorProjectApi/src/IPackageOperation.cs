using System;

namespace Garletor.ProjectApi
{
	/// <summary>
	/// Represents a package import or package export operation
	/// </summary>
	public interface IPackageOperation
	{
		/// <summary>
		/// package operation status changed
		/// </summary>
		event PackageOperationStatusChangedEventHandler StatusChanged;
		/// <summary>
		/// id of the operation. Unique for an operation (in case multiple operations are executed, each one will have its own guid)
		/// </summary>
		Guid Id { get; }
		/// <summary>
		/// id of the package
		/// </summary>
		Guid PackageId { get; }
		/// <summary>
		/// The name of the operation
		/// </summary>
		String Name { get; }
		/// <summary>
		/// a comment about the operation
		/// </summary>
		String Comment { get; }
		/// <summary>
		/// status of the package operation
		/// </summary>
		PackageStatus Status { get; }
		/// <summary>
		/// gets a description of the current operation being performed on the package.
		/// may be blank, or it may change continually as operations vary in specifics.
		/// </summary>
		String CurrentOperationDescription { get; }
		/// <summary>
		/// the percentage complete indicates the progress of the operation.
		/// </summary>
		int PercentComplete { get; }
		/// <summary>
		/// gets the result object for this operation.
		/// </summary>
		IExecutionResult Result { get; }
		/// <summary>
		/// project to export
		/// </summary>
		IProject Project { get; }
		/// <summary>
        /// starts the package creation/import process
		/// </summary>		
		void Start();
		/// <summary>
		/// gets the task files included in the package
		/// </summary>
		ITaskFile[] Files { get; }
		/// <summary>
		/// gets the tasks split in the package
		/// </summary>
		IManualTask[] Tasks { get; }
		/// <summary>
		/// cancels the operation
		/// </summary>
		void Cancel();
        /// <summary>
        /// get if the package exists or not
        /// </summary>
        bool PackageExists { get; }
	}
}
