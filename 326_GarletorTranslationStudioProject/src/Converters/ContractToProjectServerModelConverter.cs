/*
 * Translates the data contracts returned by the project server into the plugin's own server model
 * types, using extension methods on the contract types. Converters for objects and arrays return
 * null when given null. Converters for larger objects call the smaller ones: GetModelServerProject
 * uses GetModelCustomer and GetModelProjectStatus, and GetModelServerProjectInfos combines the
 * project, async-operation and validity converters. The contract enum converters map each listed
 * value to the model value of the same name and throw ArgumentOutOfRangeException for any other
 * value. GetProjectStatus works in the opposite direction, turning a model status into a lowercase
 * string, and no method keeps state between calls.
 */
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Converters
{
	/// <summary>
	/// Converts project server contracts
	/// to project server models.
	/// </summary>
	internal static class ContractToProjectServerModelConverter
	{
		/// <summary>
		/// Copies the description, error message and percentage as they are. Status goes through
		/// the enum mapper, so a status value it does not list throws instead of producing a
		/// partial object.
		/// </summary>
		internal static Garletor.ProjectApi.Server.Model.AsyncServerOperation GetModelAsyncServerOperation(
			this Garletor.StudioServer.ProjectServer.Contracts.AsyncServerOperation result)
		{
			// Returning null for null lets GetModelServerProjectInfos pass an absent
			// PublishProjectInfo without checking it first.
			if (result == null)
			{
				return null;
			}
			var operation = new Garletor.ProjectApi.Server.Model.AsyncServerOperation
			{
				CurrentOperationDescription = result.CurrentOperationDescription,
				ErrorMessage = result.ErrorMessage,
				PercentComplete = result.PercentComplete,
				Status = GetModelAsyncServerOperationStatus(result.Status)
			};

			return operation;
		}

		internal static Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus 
			GetModelAsyncServerOperationStatus(
			this Garletor.StudioServer.ProjectServer.Contracts.AsyncServerOperationStatus asyncServerOperationStatus)
		{
			// Six contract values are recognised, and each maps to the model value with the same
			// name, so contract Paused becomes model Paused. Any other value, such as an integer
			// cast to the enum that matches none of these cases, skips the switch and reaches the
			// throw.
			switch (asyncServerOperationStatus)
			{
				case Garletor.StudioServer.ProjectServer.Contracts.AsyncServerOperationStatus.Failed:
					return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Failed;
				case Garletor.StudioServer.ProjectServer.Contracts.AsyncServerOperationStatus.Succeeded:
					return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Succeeded;
				case Garletor.StudioServer.ProjectServer.Contracts.AsyncServerOperationStatus.Run:
					return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Run;
				case Garletor.StudioServer.ProjectServer.Contracts.AsyncServerOperationStatus.RunToCompletion:
					return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.RunToCompletion;
				case Garletor.StudioServer.ProjectServer.Contracts.AsyncServerOperationStatus.Step:
					return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Step;
				case Garletor.StudioServer.ProjectServer.Contracts.AsyncServerOperationStatus.Paused:
					return Garletor.ProjectApi.Server.Model.AsyncServerOperationStatus.Paused;
			}

			// The exception carries only the parameter name and not the value that caused it.
			throw new ArgumentOutOfRangeException("asyncServerOperationStatus");
		}


		/// <summary>
		/// Builds one model entry for each array element, in array order. An empty array gives an
		/// empty list, not null. A null element throws NullReferenceException when its fields are
		/// read.
		/// </summary>
		internal static IEnumerable<Garletor.ProjectApi.Server.Model.LanguageFileVersion> GetModelLanguageFileVersions(
			this Garletor.StudioServer.ProjectServer.Contracts.LanguageFileVersion[] languageFileVersions)
		{
			if (languageFileVersions == null)
			{
				return null;
			}
			// The list is fully built before it is returned, so callers get materialised results
			// and not a lazy sequence over the input array.
			var versions = new List<Garletor.ProjectApi.Server.Model.LanguageFileVersion>();
			for (int i = 0; i < languageFileVersions.Length; i++)
			{
				versions.Add(
					new Garletor.ProjectApi.Server.Model.LanguageFileVersion
					{
						CheckInComment = languageFileVersions[i].CheckInComment,
						CreatedAt = languageFileVersions[i].CreatedAt,
						CreatedBy = languageFileVersions[i].CreatedBy,
						FileId = languageFileVersions[i].FileId,
						FileName = languageFileVersions[i].FileName,
						LanguageFileId = languageFileVersions[i].LanguageFileId,
						LastModified = languageFileVersions[i].LastModified,
						UserId = languageFileVersions[i].UserId,
						VersionNumber = languageFileVersions[i].VersionNumber
					});
			}
			return versions;
		}



		/// <summary>
		/// Handles five project states by matching names; any other value falls through to the
		/// throw below.
		/// </summary>
		internal static Garletor.ProjectApi.Server.Model.ProjectStatus GetModelProjectStatus(
			this Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus projectStatus)
		{
			switch (projectStatus)
			{
				case Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.Pending:
					return Garletor.ProjectApi.Server.Model.ProjectStatus.Pending;
				case Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.Detached:
					return Garletor.ProjectApi.Server.Model.ProjectStatus.Detached;
				case Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.Completed:
					return Garletor.ProjectApi.Server.Model.ProjectStatus.Completed;
				case Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.Started:
					return Garletor.ProjectApi.Server.Model.ProjectStatus.Started;
				case Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus.Archived:
					return Garletor.ProjectApi.Server.Model.ProjectStatus.Archived;
			}
			throw new ArgumentOutOfRangeException("projectStatus");
		}



		/// <summary>
		/// Each element is handed to GetModelServerProject. Because that method returns null for
		/// null, a null array element becomes a null entry in the result instead of throwing.
		/// </summary>
		internal static IList<Garletor.ProjectApi.Server.Model.ServerProject> GetModelServerProjects(
			this Garletor.StudioServer.ProjectServer.Contracts.ServerProject[] serverProjects)
		{
			if (serverProjects == null)
			{
				return null;
			}

			var projects = new List<Garletor.ProjectApi.Server.Model.ServerProject>();
			foreach (var serverProject in serverProjects)
			{
				projects.Add(GetModelServerProject(serverProject));
			}
			
			return projects;
		}


		/// <summary>
		/// If the project's status is not mapped, the throw from GetModelProjectStatus ends this
		/// conversion and also any list conversion that called it.
		/// </summary>
		internal static Garletor.ProjectApi.Server.Model.ServerProject GetModelServerProject(
			this Garletor.StudioServer.ProjectServer.Contracts.ServerProject serverProject)
		{
			if (serverProject == null)
			{
				return null;
			}
			// Customer may be null because GetModelCustomer returns null for null.
			// TargetLanguageCodes is assigned directly and does not pass through a converter.
			var server = new Garletor.ProjectApi.Server.Model.ServerProject
			{
				CompletedAt = serverProject.CompletedAt,
				CreatedAt = serverProject.CreatedAt,
				CompletedBy = serverProject.CompletedBy,
				CreatedBy = serverProject.CreatedBy,
				Customer = GetModelCustomer(serverProject.Customer),
				Description = serverProject.Description,
				DueDate = serverProject.DueDate,
				IsSecure = serverProject.IsSecure,
				Name = serverProject.Name,
				OrganizationGuid = serverProject.OrganizationGuid,
				OrganizationPath = serverProject.OrganizationPath,
				ProjectId = serverProject.ProjectId,
				PublishedAt = serverProject.PublishedAt,
				PublishedBy = serverProject.PublishedBy,
				SourceLanguageCode = serverProject.SourceLanguageCode,
				Status = GetModelProjectStatus(serverProject.Status),
				TargetLanguageCodes = serverProject.TargetLanguageCodes
			};

			return server;
		}


		/// <summary>
		/// Copies the three customer fields with no checks on their contents.
		/// </summary>
		internal static Garletor.ProjectApi.Server.Model.Customer GetModelCustomer(this Garletor.StudioServer.ProjectServer.Contracts.Customer customer)
		{
			if (customer == null)
			{
				return null;
			}
			var customerModel = new Garletor.ProjectApi.Server.Model.Customer
			{
				Email = customer.Email,
				Id = customer.Id,
				Name = customer.Name
			};
			return customerModel;
		}


		/// <summary>
		/// Each element becomes one info object. Its Project and PublishProjectInfo may be null,
		/// and its Validity must be one of the mapped values or the call throws. A null element
		/// throws NullReferenceException when its Project is read.
		/// </summary>
		internal static IEnumerable<Garletor.ProjectApi.Server.Model.ServerProjectInfo> GetModelServerProjectInfos(
			this Garletor.StudioServer.ProjectServer.Contracts.ServerProjectInfo[] serverProjectInfo)
		{
			if (serverProjectInfo == null)
			{
				return null;
			}
			var serverProjectInfos = new List<Garletor.ProjectApi.Server.Model.ServerProjectInfo>();
			for (int i = 0; i < serverProjectInfo.Length; i++)
			{
				serverProjectInfos.Add(
					new Garletor.ProjectApi.Server.Model.ServerProjectInfo
					{
						Project = GetModelServerProject(serverProjectInfo[i].Project),
						PublishProjectInfo = GetModelAsyncServerOperation(serverProjectInfo[i].PublishProjectInfo),
						Validity = GetModelServerProjectValidity(serverProjectInfo[i].Validity)
					}
				);
			}
			return serverProjectInfos;
		}


		/// <summary>
		/// Maps five validity values by name, so contract OK becomes model OK; anything else
		/// throws.
		/// </summary>
		internal static Garletor.ProjectApi.Server.Model.ServerProjectValidity GetModelServerProjectValidity(
			this Garletor.StudioServer.ProjectServer.Contracts.ServerProjectValidity serverProjectValidity)
		{
			switch (serverProjectValidity)
			{
				case Garletor.StudioServer.ProjectServer.Contracts.ServerProjectValidity.NewPackageAvailable:
					return Garletor.ProjectApi.Server.Model.ServerProjectValidity.NewPackageAvailable;
				case Garletor.StudioServer.ProjectServer.Contracts.ServerProjectValidity.OK:
					return Garletor.ProjectApi.Server.Model.ServerProjectValidity.OK;
				case Garletor.StudioServer.ProjectServer.Contracts.ServerProjectValidity.ProjectDeleted:
					return Garletor.ProjectApi.Server.Model.ServerProjectValidity.ProjectDeleted;
				case Garletor.StudioServer.ProjectServer.Contracts.ServerProjectValidity.SecurityViolation:
					return Garletor.ProjectApi.Server.Model.ServerProjectValidity.SecurityViolation;
				case Garletor.StudioServer.ProjectServer.Contracts.ServerProjectValidity.UserRemovedFromProject:
					return Garletor.ProjectApi.Server.Model.ServerProjectValidity.UserRemovedFromProject;
			}

			throw new ArgumentOutOfRangeException("serverProjectValidity");
		}

		/// <summary>
		/// Only the timestamp and validity are copied, and an unmapped validity throws here as
		/// well.
		/// </summary>
		internal static Garletor.ProjectApi.Server.Model.SynchronizationPackageInfo GetModelSynchronizationPackageInfo(
			this Garletor.StudioServer.ProjectServer.Contracts.SynchronizationPackageInfo result)
		{
			if (result == null)
			{
				return null;
			}
			var spi = new Garletor.ProjectApi.Server.Model.SynchronizationPackageInfo
			{
				NewPackageTimeStamp = result.NewPackageTimeStamp,
				Validity = GetModelServerProjectValidity(result.Validity)
			};
			return spi;
		}

		/// <summary>
		/// Unlike the other collection converters, this one returns an array. It collects into a
		/// list and copies that to an array at the end, so an empty input array gives an empty
		/// array.
		/// </summary>
		internal static Garletor.ProjectApi.Server.Model.ProjectPhaseInfo[] GetModelFromProjectPhaseInfo(
			this Garletor.StudioServer.ProjectServer.Contracts.ProjectPhaseInfo[] projectPhaseInfo)
		{
			if (projectPhaseInfo == null)
			{
				return null;
			}
			// Phases are kept in input order; the Order value is copied as it is and not used to
			// sort them.
			var infos = new List<Garletor.ProjectApi.Server.Model.ProjectPhaseInfo>();
			foreach (var info in projectPhaseInfo)
			{
				infos.Add(
					new Garletor.ProjectApi.Server.Model.ProjectPhaseInfo
					{
						CustomName = info.CustomName,
						Description = info.Description,
						Name = info.Name,
						Order = info.Order,
						ProjectPhaseId = info.ProjectPhaseId
					});
			}
			return infos.ToArray();
		}

		/// <summary>
		/// Copies just the file id and file operation id of each upload entry. An empty array gives
		/// an empty list, and a null element throws when its fields are read.
		/// </summary>
		internal static IEnumerable<Garletor.ProjectApi.Server.Model.FileVersionUploadInfo> GetModelFileVersionUploadInfo(
			this Garletor.StudioServer.ProjectServer.Contracts.FileVersionUploadInfo[] fileVersionUploadInfos)
		{
			if (fileVersionUploadInfos == null)
			{
				return null;
			}
			var fileVersions = new List<Garletor.ProjectApi.Server.Model.FileVersionUploadInfo>();
			foreach (var info in fileVersionUploadInfos)
			{
				fileVersions.Add(
					new Garletor.ProjectApi.Server.Model.FileVersionUploadInfo
					{
						FileId = info.FileId,
						FileOperationId = info.FileOperationId
					});
			}

			return fileVersions;
		}

		/// <summary>
		/// Converts a model status, not a contract status, into a lowercase name: Archived gives
		/// "archived" and Pending gives "pending".
		/// </summary>
		internal static String GetProjectStatus(this Garletor.ProjectApi.Server.Model.ProjectStatus status)
		{
			string result;
			switch (status)
			{
				case Garletor.ProjectApi.Server.Model.ProjectStatus.Started:
					result = "started";
					break;
				case Garletor.ProjectApi.Server.Model.ProjectStatus.Completed:
					result = "completed";
					break;
				case Garletor.ProjectApi.Server.Model.ProjectStatus.Archived:
					result = "archived";
					break;
				case Garletor.ProjectApi.Server.Model.ProjectStatus.Pending:
					result = "pending";
					break;
				case Garletor.ProjectApi.Server.Model.ProjectStatus.Detached:
					result = "detached";
					break;
				// A status that is not among the five listed ones throws instead of returning a
				// default string.
				default:
					throw new ArgumentOutOfRangeException("status");
			}
			return result;
		}
	}
}
