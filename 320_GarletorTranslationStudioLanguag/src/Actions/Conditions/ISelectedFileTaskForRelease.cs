/*
 * Declares a condition whose boolean Value is recomputed by Update and announced through
 * ValueChanged, using a service context the caller sets.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.Actions.Conditions
{
    public interface ISelectedFileTaskForRelease
    {
        bool Value { get; }
        IServiceContext ServiceContext { get; set; }
        event ConditionValueChangedEventHandler ValueChanged;
        void Update();
    }
}
