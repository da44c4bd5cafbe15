/*
 * Declares a condition that recomputes its Value on Update and raises ValueChanged. It also
 * exposes the manual tasks it holds through Tasks.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    public interface ISelectedTaskForCompleteTaksCondition
    {
        void Update();
        bool Value { get; }
        IServiceContext ServiceContext { get; set; }
        event ConditionValueChangedEventHandler ValueChanged;
        IManualTask[] Tasks { get; }
    }
}
