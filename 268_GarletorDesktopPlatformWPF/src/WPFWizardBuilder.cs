/*
 * Collects a wizard's window settings and page references through chained calls, then creates a
 * GenericWizard from them. Each screen method builds a WPF window from WizardSettings and wraps it
 * in a form view model; the progress-header variant also creates a ProgressHeader. AddPage appends
 * pages in call order. BuildWizard builds a default screen if none was built, then hands the form,
 * header and page list to the wizard.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Desktop.Platform.WPF.ViewModel;
using Garletor.Desktop.Platform.WPF.Wizard;

namespace Garletor.Desktop.Platform.WPF
{
    public class WizardBuilder<TWizardData> : IWizardBuilder<TWizardData> where TWizardData : IWizardData
    {
        private readonly List<IWizardPageReference<TWizardData>> _pages;
        private IWizardForm<TWizardData> _wizardFormViewModel;
        private ProgressHeader _progressHeader;

        public WizardBuilder()
        {
            _pages = new List<IWizardPageReference<TWizardData>>();
        }

        public IWizardBuilder<TWizardData> BuildWizardScreen(WizardSettings settings)
        {
            var window = GetWindow(settings);

            _wizardFormViewModel = new WPFWizardFormViewModel<TWizardData>(window);
            return this;
        }

        public IWizardBuilder<TWizardData> BuildWizardScreenWithProgressHeader(WizardSettings settings)
        {
            var window = GetWindow(settings);
            // This one header instance goes to the form view model here and to the wizard in
            // BuildWizard, so both refer to the same header.
            _progressHeader = new ProgressHeader();

            _wizardFormViewModel = new WPFWizardFormViewModel<TWizardData>(window, _progressHeader);
            return this;
        }

        private WPFWizardWindow GetWindow(WizardSettings settings)
        {
            var window = new WPFWizardWindow()
            {
                Width = settings.Width,
                Height = settings.Height,
                MinWidth = settings.MinWidth,
                MinHeight = settings.MinHeight,
                Topmost = settings.TopMost
            };
            // A null icon leaves the window's icon as it was.
            if (settings.WizardIcon != null) { window.Icon = settings.WizardIcon; }

            return window;
        }

        public IWizardBuilder<TWizardData> AddPage(IWizardPageReference<TWizardData> wizardPageReference)
        {
            _pages.Add(wizardPageReference);
            return this;
        }

        public IWizard<TWizardData> BuildWizard(string id, string title, TWizardData wizardData, Icon wizardIcon = null)
        {
            // With no earlier screen call, a window with the default 800x600 settings is built;
            // _progressHeader stays null unless the progress-header method ran.
            if (_wizardFormViewModel == null) { BuildWizardScreen(new WizardSettings()); }

            // The wizard gets the builder's own list, not a copy, so pages added later through
            // this builder also appear in the wizard.
            return new GenericWizard<TWizardData>(id, title, wizardData, _wizardFormViewModel, _progressHeader, wizardIcon)
            {
                WizardPages = _pages
            };
        }

    }
    public class WizardSettings
    {
        public int Width;
        public int Height;
        public int MinWidth;
        public int MinHeight;
        public ImageSource WizardIcon;
        public bool TopMost;

        /// <summary>
        /// These defaults are what BuildWizard uses when no screen method was called.
        /// </summary>
        public WizardSettings()
        {
            Width = 800;
            Height = 600;
            MinWidth = 640;
            MinHeight = 480;
            WizardIcon = null;
            TopMost = false;
        }
    }
}
