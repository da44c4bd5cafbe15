/*
 * Toolbar action that brings the editor view to the front if another view is active. It then shows
 * and activates the editor's mixed-source-language view part, provided the editor view exists and
 * supports view parts.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{   
    internal class ViewMixedSourceLanguageViewPartAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;

        public ViewMixedSourceLanguageViewPartAction(IStudioWindow studioWindow)
        {
            _studioWindow = studioWindow;
            Icon = ImageResources.mixedsource;
        }
        
        public override void Execute()
        {
            var editorView = _studioWindow.Views["EditorView"];

            // Switches only when a different view is active; if no editor view is registered,
            // Execute does nothing at all.
            if (_studioWindow.ActiveView.Id != "EditorView" && editorView != null)
            {
                _studioWindow.ActiveView = editorView;
            }

            if (editorView != null)
            {
                if (editorView is IViewWithParts editorViewWithParts)
                {
                    var mixedSourceLanguageViewPart = editorViewWithParts.ViewParts["MixedSourceViewPart"];
                    editorViewWithParts.ShowViewPart(mixedSourceLanguageViewPart.ViewPart, true);
                    editorViewWithParts.ActiveViewPart = mixedSourceLanguageViewPart;
                }
            }
        }
    }
}
