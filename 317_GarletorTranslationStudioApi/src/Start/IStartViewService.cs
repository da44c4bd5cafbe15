/*
 * Service contract that gives callers the settings group of the start view.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Api.Start
{
	public interface IStartViewService : IService
	{
		IStartViewSettings StartViewSettings { get; }
	}
}
