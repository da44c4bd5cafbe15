/*
 * Contract for composing a project operation from event arguments, using a StudioBFF service and a
 * Language Cloud project integrator supplied on each call.
 */
using System;
using Garletor.ProjectApi;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	public interface ISetCurrentProjectOperationComposer
	{
		IProjectOperation Build(EventArgs e, IStudioBFFService studioBFFService, ILanguageCloudProjectIntegrator languageCloudProjectIntegrator);
	}
}
