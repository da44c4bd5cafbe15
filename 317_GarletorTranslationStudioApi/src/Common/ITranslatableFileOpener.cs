/*
 * Declares opening translatable files either separately or merged, at a workflow stage that may be
 * null.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface ITranslatableFileOpener
	{
		void OpenTranslatableFiles(IList<ITranslatableFile> files, WorkflowStage? workflowStage);
		void OpenTranslatableFilesMerged(IList<ITranslatableFile> files, WorkflowStage? workflowStage);
	}
}
