using System.ComponentModel;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// How a confirmed translation is propagated to the repetitions of its segment in the document.
    /// </summary>
    public interface IAutopropagateSettings : ISettingsGroup, INotifyPropertyChanged, IEditableObject
    {
        bool AutopropagationEnabled { get; set; }

        /// <summary>
        /// The lowest match value a repetition must have to receive the translation.
        /// </summary>
        int MinimumMatchValue { get; set; }

        bool AutopropagateToConfirmedSegments { get; set; }

        bool ConfirmAutopropagatedSegments { get; set; }

        AutopropagateStartingSegment StartingSegment { get; set; }

        AutopropagatePromptUserOption PromptUserOption { get; set; }

        /// <summary>
        /// The kinds of target segment for which the user is asked before they are overwritten.
        /// </summary>
        AutopropagatePromptConditions PromptUserConditions { get; set; }

        bool AssignSeverityRepetitionToAutoPropagatedSegments { get; set; }
    }
}
