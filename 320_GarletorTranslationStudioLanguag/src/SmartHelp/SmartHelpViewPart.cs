using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.SmartHelp.View;
using Garletor.TranslationStudio.LanguageCloud.SmartHelp.ViewModel;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    [SuppressMessage("Microsoft.Maintainability", "CA1508:AvoidDeadConditionalCode", Justification = "Due to IsInitialized checking")]
    [SuppressMessage("ReSharper", "ConditionalAccessQualifierIsNonNullableAccordingToAPIContract")]
    [SuppressMessage("ReSharper", "HeuristicUnreachableCode")]
    internal class SmartHelpViewPart : AbstractViewPart
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IStudioWindow _studioWindow;
        private readonly ISmartHelpViewModel _smartHelpViewModel;
        // Held as the platform's control, so the part loads where WPF does not (its view is made on first show).
        private IInternalUIControl _smartHelpView;
        private SmartHelpViewHost _host;

        public SmartHelpViewPart(IEventAggregator eventAggregator, IStudioWindow studioWindow, ISmartHelpViewModel smartHelpViewModel)
        {
            _eventAggregator = eventAggregator;
            _studioWindow = studioWindow;
            _smartHelpViewModel = smartHelpViewModel;
        }

        /// <inheritdoc/>
        protected override void OnInit(ISettingsGroup settings)
        {
            _eventAggregator.GetEvent<ShowSmartHelpEvent>().Subscribe(ShowViewPart);
        }

        private void ShowViewPart(ShowSmartHelpEvent showSmartHelpEvent)
        {
            // The event may be published off the UI thread; it is re-posted to the window thread
            // before touching views.
            if (_studioWindow.InvokeRequired)
            {
                _studioWindow.BeginInvoke(
                    new MethodInvoker(() => { ShowViewPart(null); }));
                return;
            }

            // Every view owns an instance of this part and all receive the event; only the one in
            // the active view shows itself, so one panel opens.
            if (IsActiveView())
            {
                View.ShowViewPart(this, true);
                (_smartHelpView as System.Windows.UIElement)?.Focus();
            }
        }

        private bool IsActiveView()
        {
            var viewId = View?.Id;
            var activeView = _studioWindow.ActiveView;

            // Before the window is initialized no view counts as active and the event is ignored.
            if (_studioWindow.IsInitialized)
            {
                return activeView != null && activeView.Id.Equals(viewId);
            }

            return false;
        }

        /// <inheritdoc/>
        public override IInternalUIControl GetControl()
        {
            // The view is created once, the first time the panel is shown, and reused, keeping its state across show
            // and hide; a view the panel docks in holds its host until then.
            return _host ?? (_host = new SmartHelpViewHost(CreateView));
        }

        /// <summary>
        /// The WPF view, in a method of its own so that the part's other code runs where WPF is missing (Mono).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Control CreateView()
        {
            _smartHelpView = new SmartHelpView() { DataContext = _smartHelpViewModel };
            return _smartHelpView.GetWinformsControl();
        }
    }
}
