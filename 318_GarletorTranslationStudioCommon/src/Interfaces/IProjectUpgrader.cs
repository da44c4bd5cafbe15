using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Interfaces
{
	/// <summary>
	/// This interface defines an API for upgrading Studio Local projects and templates.
	/// </summary>
	public interface IProjectUpgrader
	{
		/// <summary>
		/// This method converts *.sdltpl file to a version which is readable by the current LC.
		/// </summary>
		/// <param name="projectTemplateFilePath">*.sdltpl file path.</param>
		bool CheckProjectTemplateVersion(ref string projectTemplateFilePath);

		/// <summary>
		/// This method converts Studio Local project to Language Cloud project.
		/// </summary>
		/// <param name="projectFilePath">*.sdlproj file path.</param>
		/// <param name="projectsProvider">The selected project provider</param>
		/// <returns><c>null</c> in case of failure.</returns>
		bool? CheckProjectVersion(ref string projectFilePath, IProjectsProvider projectsProvider);
		/// <summary>
		/// Reads the project's identifier from its file, without going through the upgrade checks.
		/// </summary>
		Guid ReadProjectGuid(string projectFilePath);
	}
}
