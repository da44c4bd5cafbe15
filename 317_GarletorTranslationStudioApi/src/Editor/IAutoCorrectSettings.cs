using Garletor.Core.Settings;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
    /// Settings for automatic corrections in editor
    /// </summary>
	public interface IAutoCorrectSettings : ISettingsGroup, INotifyPropertyChanged, IEditableObject
	{
        /// <summary>
        /// Gets or sets the current auto-correct extension point id
        /// </summary>
        string CurrentAutoCorrectExtensionPointId { get; set; }
    }
}
