using System;

namespace Garletor.TranslationStudio.Common.ProjectUpgrade
{
	/// <summary>
	/// Contains properties relating to a project's file.
	/// </summary>
	internal class ProjectProperties
	{
		public ProjectProperties()
		{
			// These defaults stand for "not found" when the file lacks the matching attribute.
			Guid = Guid.Empty;
			Version = null;
			IsInPlaceProject = false;
		}

		public Guid Guid { get; set; }
		public Version Version { get; set; }
		public bool IsInPlaceProject { get; set; }
	}
}
