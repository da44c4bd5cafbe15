/*
 * One project as a server lists it; ServerProjectInfo wraps it with its validity and publication
 * state.
 */
using System;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// A project published on a project server, as the server lists it.
	/// </summary>
	public class ServerProject
	{
		public Guid ProjectId { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public Customer Customer { get; set; }

		public Guid OrganizationGuid { get; set; }

		public string OrganizationPath { get; set; }

		public string SourceLanguageCode { get; set; }

		public string[] TargetLanguageCodes { get; set; }

		/// <summary>
		/// Nullable like PublishedAt and CompletedAt, unlike CreatedAt, so an absent date is null
		/// rather than a default DateTime.
		/// </summary>
		public DateTime? DueDate { get; set; }

		public string PublishedBy { get; set; }

		public DateTime? PublishedAt { get; set; }

		/// <summary>
		/// A flags value: OR-ing InProgress (2) and Completed (4) gives 6.
		/// </summary>
		public ProjectStatus Status { get; set; }

		public DateTime CreatedAt { get; set; }

		public string CreatedBy { get; set; }

		public DateTime? CompletedAt { get; set; }

		public string CompletedBy { get; set; }

		public bool IsSecure { get; set; }
	}
}
