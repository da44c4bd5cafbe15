/*
 * Assembles a wizard through chained calls: a screen-building method creates the WPF window and
 * its form view model, AddPage appends page references, and BuildWizard passes the form, the
 * progress header and the page list to a GenericWizard. If no screen was built, BuildWizard builds
 * one from default WizardSettings, and the progress header then stays null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.UI.ViewModel;
using Garletor.Platform.UI.Wizard;

namespace Garletor.Platform.UI
{
	public class WizardBuilder<TWizardData> : IDisposable, IWizardBuilder<TWizardData>
		where TWizardData : IWizardData
	{
		/// <summary>
		/// Page references are kept in the order AddPage is called.
		/// </summary>
		private readonly List<IWizardPageReference<TWizardData>> _pages;

		private IWizardForm<TWizardData> _wizardFormViewModel;

		private ProgressHeader _progressHeader;

		public WizardBuilder()
		{
			_pages = new List<IWizardPageReference<TWizardData>>();
		}

		public IWizardBuilder<TWizardData> BuildWizardScreen(WizardSettings settings)
		{
			var wndWizard = GetWindow(settings);

			_wizardFormViewModel = new WPFWizardFormViewModel<TWizardData>(wndWizard);
			return this;
		}

		public IWizardBuilder<TWizardData> BuildWizardScreenWithProgressHeader(WizardSettings settings, bool shouldFocusCurrentPageHeader = false)
		{
			var wndWizard = GetWindow(settings);

			// Only this path creates a progress header, and the same instance goes to both the
			// form view model and the wizard.
			_progressHeader = new ProgressHeader { ShouldFocusCurrentPageHeader = shouldFocusCurrentPageHeader };
			_wizardFormViewModel = new WPFWizardFormViewModel<TWizardData>(wndWizard, _progressHeader);
			return this;
		}

		private WPFWizardWindow GetWindow(WizardSettings settings)
		{
			var wndWizard = new WPFWizardWindow
			{
				Width = settings.Width,
				Height = settings.Height,
				MinWidth = settings.MinWidth,
				MinHeight = settings.MinHeight,
				Topmost = settings.TopMost
			};

			// A null icon leaves the window's default icon.
			if (settings.WizardIcon != null)
			{
				wndWizard.Icon = settings.WizardIcon;
			}

			return wndWizard;
		}

		public IWizardBuilder<TWizardData> AddPage(IWizardPageReference<TWizardData> wizardPageReference)
		{
			_pages.Add(wizardPageReference);
			return this;
		}

		public IWizard<TWizardData> BuildWizard(string id, string title, TWizardData wizardData, Icon wizardIcon = null)
		{
			if (_wizardFormViewModel == null)
			{
				BuildWizardScreen(new WizardSettings());
			}

			return new GenericWizard<TWizardData>(id, title, wizardData, _wizardFormViewModel, _progressHeader, wizardIcon)
			{
				WizardPages = _pages
			};
		}

		public void Dispose()
		{
			// The null checks let Dispose run even when no screen or header was built.
			_wizardFormViewModel?.Dispose();
			_progressHeader?.Dispose();

			GC.SuppressFinalize(this);
		}
	}
}
