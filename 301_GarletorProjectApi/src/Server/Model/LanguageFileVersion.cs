using System;

namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// One stored version of a language file on the server; a version still pending check-in is marked.
	/// </summary>
	public class LanguageFileVersion
	{
		public Guid FileId { get; set; }

		public Guid LanguageFileId { get; set; }

		public string FileName { get; set; }

		public int VersionNumber { get; set; }

		public DateTime LastModified { get; set; }

		public string CreatedBy { get; set; }

		public DateTime CreatedAt { get; set; }

		public string CheckInComment { get; set; }

		public bool PendingCheckIn { get; set; }
	}
}
