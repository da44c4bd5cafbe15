/*
 * Supplies the assistant panel's control to the desktop platform and builds it only on the first
 * request. On that request the companion initializer fills the shared view model, and then a new
 * view is bound to that view model and cached for every later call.
 */
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Editor.AIAssistant.ViewModel;
using Garletor.TranslationStudio.Editor.AIAssistant.View;

namespace Garletor.TranslationStudio.Editor.AIAssistant
{
    class AIAssistantViewPart : AbstractViewPart
    {
        private readonly IAIAssistantViewModel _aiAssistantViewModel;
        private readonly IAICompanionInitializer _companionViewModelInitializer;
        private AIAssistantView _aiAssistantView;

        public AIAssistantViewPart(IAIAssistantViewModel aiAssistantViewModel, IAICompanionInitializer companionViewModelInitializer)
        {
            _aiAssistantViewModel = aiAssistantViewModel;
            _companionViewModelInitializer = companionViewModelInitializer;
        }

        public override IInternalUIControl GetControl()
        {
            if (_aiAssistantView == null)
            {
                _companionViewModelInitializer.InitCompanions(_aiAssistantViewModel);
                _aiAssistantView = new AIAssistantView
                {
                    DataContext = _aiAssistantViewModel
                };
            }
            return _aiAssistantView;
        }

        public override bool OnHide()
        {
            // Relies on GetControl having created the view before the panel is hidden.
            _aiAssistantView.ClearFocus();
            return base.OnHide();
        }
    }
}
