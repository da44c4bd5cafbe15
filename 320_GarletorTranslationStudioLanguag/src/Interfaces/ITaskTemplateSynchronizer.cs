/*
 * Contract for syncing task templates from a detailed cloud project.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
	public interface ITaskTemplateSynchronizer
	{
		void SyncTaskTemplates(DetailedProject projectInfo);
	}
}
