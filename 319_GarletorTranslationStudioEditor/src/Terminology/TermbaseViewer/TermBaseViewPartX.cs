/*
 * Relays termbase-window events from the event aggregator to the shared termbases view model and
 * lazily creates the view bound to that same view model. All five subscriptions are made in OnInit
 * before base.OnInit runs, so the handlers are in place before any startup loading that the base
 * initialization may trigger. Each handler is a one-line call into the view model, so all
 * behaviour lives there.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Editor.Terminology.Events;
using Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.ViewModel;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
    /// <summary>
    /// Termbase Viewer View Part
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    [SuppressMessage("ReSharper", "UnusedMember.Local")]
    class TermBaseViewPartX : AbstractViewPart
    {
        /// <summary>
        /// Used only in OnInit to subscribe; the part never unsubscribes or publishes.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly ITermbasesViewModel _termbasesViewModel;
        /// <summary>
        /// Stays null until GetControl is first called.
        /// </summary>
        private IInternalUIControl _termbasesView;

        public TermBaseViewPartX(IEventAggregator eventAggregator, ITermbasesViewModel termbasesViewModel)
        {
            _eventAggregator = eventAggregator;
            _termbasesViewModel = termbasesViewModel;
        }

        protected override void OnInit(ISettingsGroup settings)
        {
            _eventAggregator
                .GetEvent<TermbaseWindowJumpToTermEvent>()
                .Subscribe(OnJumpToTermEvent);

            _eventAggregator
                .GetEvent<TermbaseWindowSaveTermEvent>()
                .Subscribe(OnSaveTermEvent);

            _eventAggregator
                .GetEvent<TermbaseWindowCancelTermEvent>()
                .Subscribe(OnCancelTermEvent);

            _eventAggregator
                .GetEvent<TermbaseWindowAddTermEvent>()
                .Subscribe(OnAddTermEvent);

            // Catch project termbases configuration changes
            _eventAggregator
                .GetEvent<ProjectTermbaseConfigChangedEvent>()
                .Subscribe(OnProjectTermbaseConfigurationChanged);

            // call base late in case of termbases already loaded at startup
            // based on persisted termbases
            base.OnInit(settings);
        }

        public override IInternalUIControl GetControl()
        {
            // The view is built once and cached, so every later call returns the same instance
            // with the shared view model as its DataContext.
            return _termbasesView ??= new View.TermbasesView
            {
                DataContext = _termbasesViewModel
            };
        }

        private void OnAddTermEvent(TermbaseWindowAddTermEvent e)
        {
            _termbasesViewModel.AddTerm(e.TermbaseProvider, e.Source, e.Target, e.QuickAdd);
        }

        private void OnJumpToTermEvent(TermbaseWindowJumpToTermEvent e)
        {
            _termbasesViewModel.JumpToTerm(e.TermHit);
        }

        private void OnCancelTermEvent(TermbaseWindowCancelTermEvent e)
        {
            _termbasesViewModel.CancelTerm();
        }

        private void OnSaveTermEvent(TermbaseWindowSaveTermEvent e)
        {
            _termbasesViewModel.SaveTerm();
        }

        private void OnProjectTermbaseConfigurationChanged(ProjectTermbaseConfigChangedEvent e)
        {
            // Any change to the project termbase configuration triggers a reload, whatever the
            // event carries, since the event argument is not read.
            _termbasesViewModel.ReloadTermbases(false);
        }
    }
}
