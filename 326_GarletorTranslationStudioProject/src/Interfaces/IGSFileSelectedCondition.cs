/*
 * Exposes a boolean condition with a change event, a settable service context and the project
 * files it refers to.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
    public interface IGSFileSelectedCondition
    {
        bool Value { get; }
        IServiceContext ServiceContext { get; set; }
        event ConditionValueChangedEventHandler ValueChanged;
        IProjectFile[] SelectedFiles { get; }
    }
}
