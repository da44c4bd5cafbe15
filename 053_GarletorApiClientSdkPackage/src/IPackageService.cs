using Garletor.ApiClientSdk.Package.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.Package
{

    /// <summary>
    /// Each operation is paired with a CancellationToken overload. A new member needs both
    /// overloads here and in PackageService, or the class no longer implements this interface. The
    /// Status filter for the lists is the Status enum, not PackageOperationResponseStatus, even
    /// though both hold the same four values. Each create call returns only an id. Pass that id to
    /// the matching status call and repeat until the status reads Done or Failed.
    /// </summary>
    public interface IPackageService
    {
        #region Export Package Tasks
        /// <summary>
        /// Get Export Package Task Status.
        /// </summary>
        Task<PackageExportResponse> GetExportTaskStatusAsync(string packageExportId);

        /// <summary>
        /// Get Export Package Task Status.
        /// </summary>
        Task<PackageExportResponse> GetExportTaskStatusAsync(string packageExportId, CancellationToken cancellationToken);
        
        /// <summary>
        /// Create new Export Package Task.
        /// </summary>
        Task<PreparePackageExportResponse> CreatePackageExportAsync(PackageExportRequest body);

        /// <summary>
        /// Create new Export Package Task.
        /// </summary>
        Task<PreparePackageExportResponse> CreatePackageExportAsync(PackageExportRequest body, CancellationToken cancellationToken);
        
        /// <summary>
        /// Get All Export Package Tasks.
        /// </summary>
        Task<ItemsResponse> GetAllExportPackageTasksAsync(string projectId, Status? status, string fields, int? top, int? skip);

        /// <summary>
        /// Get All Export Package Tasks.
        /// </summary>
        Task<ItemsResponse> GetAllExportPackageTasksAsync(string projectId, Status? status, string fields, int? top, int? skip, CancellationToken cancellationToken);

        #endregion
        #region Import Package Tasks
        /// <summary>
        /// Get Import Package Task Status.
        /// </summary>
        Task<PackageImportResponse> GetImportPackageStatusAsync(string packageImportId);

        /// <summary>
        /// Get Import Package Task Status.
        /// </summary>
        Task<PackageImportResponse> GetImportPackageStatusAsync(string packageImportId, CancellationToken cancellationToken);
        /// <summary>
        /// Get All Import Package Tasks.
        /// </summary>
        Task<ItemsResponse> GetAllImportPackageTasksAsync(Status? status, string fields, int? top, int? skip);

        /// <summary>
        /// Get All Import Package Tasks.
        /// </summary>
        Task<ItemsResponse> GetAllImportPackageTasksAsync(Status? status, string fields, int? top, int? skip, CancellationToken cancellationToken);
        /// <summary>
        /// Create new Import Package Task.
        /// </summary>
        Task<PreparePackageImportResponse> CreateImportPackageAsync(PackageImportRequest body);

        /// <summary>
        /// Create new Import Package Task.
        /// </summary>
        Task<PreparePackageImportResponse> CreateImportPackageAsync(PackageImportRequest body, CancellationToken cancellationToken);
        #endregion
        #region Migrate Package Tasks

        /// <summary>
        /// Migrate Projects
        /// </summary>
        
        Task<PreparePackageMigrateResponse> MigrateProjectsAsync(SaveProjectToCloudRequest body);

        /// <summary>
        /// Migrate Projects
        /// </summary>
        
        Task<PreparePackageMigrateResponse> MigrateProjectsAsync(SaveProjectToCloudRequest body, CancellationToken cancellationToken);

        /// <summary>
        /// Get Migrate Project Task Status
        /// </summary>
        
        Task<PackageMigrateResponse> GetMigrateProjectStatusAsync(string packageMigrateId);

        /// <summary>
        /// Get Migrate Project Task Status
        /// </summary>
        
        Task<PackageMigrateResponse> GetMigrateProjectStatusAsync(string packageMigrateId, CancellationToken cancellationToken);
        #endregion
    }
}
