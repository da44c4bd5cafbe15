/*
 * Declares reference counting for cached project data, a full release of that data, and notice of
 * a project's Guid change.
 */
using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public interface IProjectsCache
	{
		void IncreaseRefCount(IProject project);

		void DecreaseRefCount(IProject project);

		void ReleaseCachedData();

		void ProjectGuidChanged(Guid oldGuid, Guid newGuid);
	}
}
