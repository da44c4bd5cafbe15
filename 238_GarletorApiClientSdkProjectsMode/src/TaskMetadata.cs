/*
 * Maps the metadata object of a task to typed properties: file identifiers, names, version
 * numbers, dates and the task type that failed. Dates are kept as plain strings, so Json.NET does
 * not parse or reformat them.
 */
using Newtonsoft.Json;
using System.Dynamic;

namespace Garletor.ApiClientSdk.Projects.Models
{
	public class TaskMetadata
	{
		/// <summary>
		/// Non-nullable int: a missing count reads as 0 and is always written, since
		/// NullValueHandling only skips nulls.
		/// </summary>
		[JsonProperty("numberOfFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int NumberOfFiles { get; set; }


		[JsonProperty("fileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string FileName { get; set; }

		[JsonProperty("targetFileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string TargetFileId { get; set; }

		[JsonProperty("sdlxliffFileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string SdlxliffFileId { get; set; }

		[JsonProperty("nativeFileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string NativeFileId { get; set; }

		[JsonProperty("lastModifiedDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string LastModifiedDate { get; set; }

		/// <summary>
		/// Written under the exact key TR_ID, unlike the camel-case keys around it.
		/// </summary>
		[JsonProperty("TR_ID", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string TR_ID { get; set; }

		[JsonProperty("projectName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string ProjectName { get; set; }

		[JsonProperty("creationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string CreationDate { get; set; }

		/// <summary>
		/// An int that defaults to 0 when absent, so 0 cannot be told apart from a missing value.
		/// </summary>
		[JsonProperty("version", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int Version { get; set; }

		/// <summary>
		/// File Version Id
		/// </summary>
		[JsonProperty("fileVersionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string FileVersionId { get; set; }

		/// <summary>
		/// This is the "taskTypeKey" of the task which failed and will be retried. 
		/// </summary>
		[JsonProperty("failedTaskTypeKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string FailedTaskTypeKey { get; set; }
	}
}
