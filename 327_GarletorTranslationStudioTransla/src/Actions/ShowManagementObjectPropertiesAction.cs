using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	/// <summary>
	/// Display a properties dialog for the currently selected management object.
	/// </summary>
	/// <remarks>This is used by the Concrete Action <see cref="ShowManagementObjectPropertiesActionMetaData"/>.</remarks>
	internal class ShowManagementObjectPropertiesAction : AbstractSelectedManagementObjectAction<IManagementObjectWithProperties>
    {
        /// <summary>
        /// Supplies the native owner window for the dialog.
        /// </summary>
        private readonly IStudioWindow _studioWindow;

        public ShowManagementObjectPropertiesAction(
                IStudioWindow studioWindow, 
                ITranslationMemoryManagementService translationMemoryManagementService)
            : base(studioWindow, translationMemoryManagementService)
        {
            _studioWindow = studioWindow;
        }

        /// <summary>
        /// The base class provides SelectedManagementObject. This override does not check it for
        /// null before showing the dialog.
        /// </summary>
        public override void Execute() 
        { 
            // Passing the native window as the owner parents the dialog to the studio window.
            SelectedManagementObject.ShowPropertiesDialog(_studioWindow.NativeWindow); 
        }
    }
}
