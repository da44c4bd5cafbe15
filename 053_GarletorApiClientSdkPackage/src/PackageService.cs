/*
 * Implements IPackageService as thin asynchronous wrappers over REST endpoints that create package
 * export, import and project-migration tasks and read back their state. Each operation comes as a
 * pair: the overload without a token passes CancellationToken.None to the overload that takes one,
 * and that overload does the work. The work is to build a relative path, add query parameters
 * through UrlBuilder for the list calls, send the request with RestClient, read the body as text
 * and give it to JsonConvertHelper.TryDeserializeObject for the matching model. POST calls send
 * the request model as the body, and GET calls send null. The class declares no fields of its own.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Package.Models;

namespace Garletor.ApiClientSdk.Package
{

    public class PackageService :ClientBase,IPackageService
    {
        /// <summary>
        /// Creates export package request.
        /// </summary>
        
        public async Task<PreparePackageExportResponse> CreatePackageExportAsync(PackageExportRequest body)
        {
            // Passing CancellationToken.None means a caller of this overload cannot cancel the
            // request. ConfigureAwait(false) lets the continuation run without returning to a
            // captured synchronization context.
            return await CreatePackageExportAsync(body, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates export package request.
        /// </summary>
        
        public async Task<PreparePackageExportResponse> CreatePackageExportAsync(PackageExportRequest body, CancellationToken cancellationToken)
        {
            // The body is a PackageExportRequest, whose ProjectId and TaskIds are marked
            // Required.Always.
            var path_ = "/package/v1/packages/exports";
            
            // The body text is read inside the using block, before the response is disposed at its
            // end.
            using (var response_ = await RestClient.SendRequestAsync(path_, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                var responseText = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The result carries only an id string, the same type that
                // GetExportTaskStatusAsync takes to look up the task's state.
                return JsonConvertHelper.TryDeserializeObject<PreparePackageExportResponse>(responseText);
            }
        }

        /// <summary>
        /// Gets all export package tasks
        /// </summary>
        
        public async Task<ItemsResponse> GetAllExportPackageTasksAsync(string projectId, Status? status, string fields, int? top, int? skip)
        {
            return await GetAllExportPackageTasksAsync(projectId, status, fields, top, skip, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all export package tasks
        /// </summary>
        
        public async Task<ItemsResponse> GetAllExportPackageTasksAsync(string projectId, Status? status, string fields, int? top, int? skip, CancellationToken cancellationToken)
        {
            var path_ = "/package/v1/packages/exports/";
            
            // Every key is added even when its value is null. UrlBuilder.BuildWithParameters
            // decides how nulls and the Status enum appear in the query. For example, projectId
            // "p1", top 10 and skip 20, with status and fields null, still give a dictionary of
            // five entries.
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"projectId", projectId},
                {"status", status},
                {"fields", fields},
                {"top", top},
                {"skip", skip},
            };
            // The query-bearing string returned by the builder replaces the bare path before the
            // request is sent.
            path_ = UrlBuilder.BuildWithParameters(path_, parameters);
            
            using (var response_ = await RestClient.SendRequestAsync(path_, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                var responseText = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // ItemsResponse types each item as PackageExportResponse, and Count is
                    // nullable, so a body without "count" leaves it null.
                    return JsonConvertHelper.TryDeserializeObject<ItemsResponse>(responseText);
            }
        }

        /// <summary>
        /// Gets all import package tasks
        /// </summary>
        
        public async Task<ItemsResponse> GetAllImportPackageTasksAsync(Status? status, string fields, int? top, int? skip)
        {
            return await GetAllImportPackageTasksAsync(status, fields, top, skip, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all import package tasks
        /// </summary>
        
        public async Task<ItemsResponse> GetAllImportPackageTasksAsync(Status? status, string fields, int? top, int? skip, CancellationToken cancellationToken)
        {
            var path_ = "/package/v1/packages/imports/";
            
           // Unlike the export list, this one has no project filter, so only four keys are passed.
           Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                {"status", status},
                {"fields", fields},
                {"top", top},
                {"skip", skip},
            };
            path_ = UrlBuilder.BuildWithParameters(path_, parameters);
            using (var response_ = await RestClient.SendRequestAsync(path_, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                var responseText = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The same ItemsResponse model as the export list is used here, so each import
                    // item is read as a PackageExportResponse.
                    return JsonConvertHelper.TryDeserializeObject<ItemsResponse>(responseText);
            }
        }

        /// <summary>
        /// Gets export package task status
        /// </summary>
        
        public async Task<PackageExportResponse> GetExportTaskStatusAsync(string packageExportId)
        {
            return await GetExportTaskStatusAsync(packageExportId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets export package task status
        /// </summary>
        
        public async Task<PackageExportResponse> GetExportTaskStatusAsync(string packageExportId, CancellationToken cancellationToken)
        {
            // The id is appended as given. A null id adds nothing, which leaves
            // "/package/v1/packages/exports/", the same path the export list method requests
            // before its query is added.
            var path_ = "/package/v1/packages/exports/" + packageExportId ;
            
            using (var response_ = await RestClient.SendRequestAsync(path_, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                var responseText = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Status is read by StringEnumConverter from names such as "Queued" or "Done" into
                // the nullable PackageOperationResponseStatus.
                return JsonConvertHelper.TryDeserializeObject<PackageExportResponse>(responseText);
            }
        }

        /// <summary>
        /// Gets package import task status.
        /// </summary>
        
        public async Task<PackageImportResponse> GetImportPackageStatusAsync(string packageImportId)
        {
            return await GetImportPackageStatusAsync(packageImportId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets package import task status.
        /// </summary>
        
        public async Task<PackageImportResponse> GetImportPackageStatusAsync(string packageImportId, CancellationToken cancellationToken)
        {
            // As with exports, the id is appended to the imports path with no separator other than
            // the trailing slash.
            var path_ = "/package/v1/packages/imports/" + packageImportId ;
            
            using (var response_ = await RestClient.SendRequestAsync(path_, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                var responseText = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                // PackageImportResponse adds PackageFileId to the Id and Status from
                // PackageOperationResponse.
                return JsonConvertHelper.TryDeserializeObject<PackageImportResponse>(responseText);
            }
        }

        /// <summary>
        /// Get Migrate Project Task Status
        /// </summary>
        
        public async Task<PackageMigrateResponse> GetMigrateProjectStatusAsync(string packageMigrateId)
        {
            return await GetMigrateProjectStatusAsync(packageMigrateId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Get Migrate Project Task Status
        /// </summary>
        
        public async Task<PackageMigrateResponse> GetMigrateProjectStatusAsync(string packageMigrateId, CancellationToken cancellationToken)
        {
            // Migration status lives under the migrate-project path that MigrateProjectsAsync
            // posts to, with the task id added as the last segment.
            var path_ = "/package/v1/packages/projects/migrate-project/" + packageMigrateId ;
            
            using (var response_ = await RestClient.SendRequestAsync(path_, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                var responseText = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Besides the shared Id and Status, the result carries ProjectId, ExternalId and
                // Message.
                return JsonConvertHelper.TryDeserializeObject<PackageMigrateResponse>(responseText);
            }
        }

        /// <summary>
        /// Create import package request.
        /// </summary>
        
        public async Task<PreparePackageImportResponse> CreateImportPackageAsync(PackageImportRequest body)
        {
            return await CreateImportPackageAsync(body, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Create import package request.
        /// </summary>
        
        public async Task<PreparePackageImportResponse> CreateImportPackageAsync(PackageImportRequest body, CancellationToken cancellationToken)
        {
            // The body is a PackageImportRequest, whose only property, PackageFileId, is marked
            // Required.Always.
            var path_ = "/package/v1/packages/imports";
            
            using (var response_ = await RestClient.SendRequestAsync(path_, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                var responseText = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The returned id is a string and matches the parameter type of
                // GetImportPackageStatusAsync.
                return JsonConvertHelper.TryDeserializeObject<PreparePackageImportResponse>(responseText);
            }
        }
        
        /// <summary>
        /// Migrate Project files to cloud file system.
        /// </summary>

        public async Task<PreparePackageMigrateResponse> MigrateProjectsAsync(SaveProjectToCloudRequest body)
        {
            return await MigrateProjectsAsync(body, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Migrate Project files to cloud file system.
        /// </summary>

        public async Task<PreparePackageMigrateResponse> MigrateProjectsAsync(SaveProjectToCloudRequest body, CancellationToken cancellationToken)
        {
            // The body is a SaveProjectToCloudRequest holding the project name, due date,
            // location, template, configuration, language directions and JSON file-type settings.
            var path_ = "/package/v1/packages/projects/migrate-project";

            using (var response_ = await RestClient.SendRequestAsync(path_, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                var responseText = await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The response gives the migration task id as a string, which
                // GetMigrateProjectStatusAsync takes.
                return JsonConvertHelper.TryDeserializeObject<PreparePackageMigrateResponse>(responseText);
            }
        }
    }
}
