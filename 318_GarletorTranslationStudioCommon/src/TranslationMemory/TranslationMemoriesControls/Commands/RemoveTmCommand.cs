/*
 * Enables removal only while a main provider is selected in this command's project configuration.
 * The command learns this by subscribing to SelectedProvidersEvent. Executing it only publishes a
 * RemoveProvidersEvent, so subscribers of that event perform the removal. Dispose must be called
 * to end the subscription.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Commands
{
    public class RemoveTmCommand : IDisposableCommand
    {
        private readonly IProjectProvidersObject _projectProvidersObject;
        private readonly IDisposable _selectedProvidersEventListener;
        /// <summary>
        /// Starts false, so the command stays disabled until a selection event arrives.
        /// </summary>
        private bool _anyMainProviderIsSelected = false;
        public bool AnyMainProviderIsSelected
        {
            get => _anyMainProviderIsSelected;
            private set => _anyMainProviderIsSelected = value;
        }
        public RemoveTmCommand(IProjectProvidersObject projectProvidersObject)
        {
            _projectProvidersObject = projectProvidersObject;
            // The subscription handle is kept so Dispose can unsubscribe.
            _selectedProvidersEventListener = projectProvidersObject.EventAggregator.GetEvent<SelectedProvidersEvent>()
                .Subscribe(SelectedProvidersHandler);
        }
       
       
        #region ICommand Implementation

        public bool CanExecute(object parameter)
        {
            return AnyMainProviderIsSelected;
        }

        public event EventHandler CanExecuteChanged;
        public void Execute(object parameter)
        {
            // The event carries only the language direction and configuration, not the selected
            // providers.
            _projectProvidersObject.EventAggregator.Publish(new RemoveProvidersEvent(_projectProvidersObject.LanguageDirection,
                _projectProvidersObject.ProjectConfiguration));
        }
        #endregion

        #region CanExecuteChanged
        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Private Methods
        private void SelectedProvidersHandler(SelectedProvidersEvent e)
        {
            // Selection events from other project configurations are ignored; the configurations
            // are compared with the != operator.
            if (e == null || e.ProjectConfiguration != _projectProvidersObject.ProjectConfiguration)
            {
                return;
            }
            // A null selection list counts as no main provider selected. CanExecuteChanged is
            // raised on every matching event, even when the value has not changed.
            AnyMainProviderIsSelected = e.CurrentSelections?.Any(p => p.IsMain) ?? false;
            OnCanExecuteChanged();
        }

        #endregion

        public void Dispose()
        {
            _selectedProvidersEventListener.Dispose();
        }
    }
}
