/*
 * Wraps one built wizard. It passes the build data to the display service to open the window,
 * either modelessly or as a dialog. It also turns the window view model's WindowClosed event into
 * its own Closed event, which carries the finished flag and the same shared data object it was
 * built with.
 */
using System;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Platform.UI.Wizard.Framework
{
    internal class Wizard<TSharedData> : IWizard<TSharedData> where TSharedData : ISharedWizardData
    {
        private readonly IDisplayService _displayService;
        private readonly TSharedData _data;
        private readonly WizardBuildData _wizardBuildData;

        public Wizard(IDisplayService displayService, TSharedData data, WizardBuildData wizardBuildData)
        {
            _displayService = displayService;
            _data = data;
            _wizardBuildData = wizardBuildData;
            // Null build data or a null view model is accepted here, but then nothing subscribes
            // and Closed is never raised.
            if (_wizardBuildData?.ViewModel != null)
            {
                _wizardBuildData.ViewModel.WindowClosed += HandleWindowClosed;
            }
        }
        private void HandleWindowClosed(object sender, WizardUiClosedEventArgs e)
        {
            // Unsubscribing before raising Closed means that a later WindowClosed from the same
            // view model cannot raise Closed a second time.
            _wizardBuildData.ViewModel.WindowClosed -= HandleWindowClosed;
            OnClosed(e.IsFinished, _data);
        }

        public event EventHandler<WizardClosedEventArgs<TSharedData>> Closed;

        public void Show()
        {
            _displayService.Show<IWindow<WizardBuildData>, WizardBuildData>(_wizardBuildData);
        }

        protected void OnClosed(bool isFinished, TSharedData data)
        {
            Closed?.Invoke(this, new WizardClosedEventArgs<TSharedData>
            {
                IsFinished = isFinished,
                Data = data
            });
        }

        /// <summary>
        /// The nullable result comes straight from the display service's dialog call.
        /// </summary>
        public bool? ShowDialog()
        {
            return _displayService.ShowDialog<IWindow<WizardBuildData>, WizardBuildData>(_wizardBuildData);
        }
    }
}
