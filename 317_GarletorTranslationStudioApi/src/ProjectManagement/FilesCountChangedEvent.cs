using System;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	/// <summary>
	/// Event raised when files count has changed.
	/// </summary>
	public class FilesCountChangedEvent
	{
		/// <summary>
		/// Identifies which item's file count changed.
		/// </summary>
		public Guid Guid { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="T:FilesCountChangedEvent"/> class.
		/// </summary>
		public FilesCountChangedEvent(Guid guid)
		{
			Guid = guid;
		}
	}
}
