/*
 * A condition that also carries the selected manual tasks.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Interfaces
{
	public interface ISelectedTaskCondition : ICondition
    {
        IManualTask[] Tasks { get; }
    }
}
