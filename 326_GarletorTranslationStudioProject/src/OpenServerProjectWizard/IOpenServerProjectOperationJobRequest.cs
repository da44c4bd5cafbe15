/*
 * Internal job request contract exposing the running open-server-project operation.
 */
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
	internal interface IOpenServerProjectOperationJobRequest
	{
		IOpenServerProjectOperation OpenServerProjectOperation { get; }
	}
}
