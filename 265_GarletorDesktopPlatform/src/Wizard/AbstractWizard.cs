using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Implementation.Wizard.EventArgs;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// Base of a wizard: it drives a wizard form through the pages its subclass adds. The pages are
	/// initialised when the wizard is first shown; Next goes to the next available page, Back to the
	/// page shown before, Finish and Cancel end the wizard with the data's OnFinish or OnCancel. A
	/// progress header, when there is one, follows the page shown and can take the user back to a
	/// visited page.
	/// </summary>
	public abstract class AbstractWizard<TWizardData> : IWizard<TWizardData> where TWizardData : IWizardData
	{
		private readonly string _id;
		private readonly TWizardData _data;
		private readonly IWizardForm<TWizardData> _form;
		private readonly ProgressHeader _progressHeader;
		private readonly IWizardTelemetryTracker _telemetryTracker;
		private readonly List<IWizardPageReference<TWizardData>> _pages = new List<IWizardPageReference<TWizardData>>();
		private readonly Stack<int> _history = new Stack<int>();
		private IShowMessageInWizard _showMessageService;
		private bool _initialized;
		private bool _disposed;
		private int _current = -1;

		/// <param name="id">The wizard's id, which is also the help topic of pages whose reference gives none.</param>
		/// <param name="data">The data the pages share.</param>
		/// <param name="wizardForm">The window the wizard drives.</param>
		/// <param name="progressHeader">The header that lists the steps, or null for a wizard without one.</param>
		/// <param name="telemetryTracker">Records the pages visited and how the wizard ended, or null.</param>
		protected AbstractWizard(string id, TWizardData data, IWizardForm<TWizardData> wizardForm,
			IProgressHeader progressHeader = null, IWizardTelemetryTracker telemetryTracker = null)
		{
			_id = id;
			_data = data;
			_form = wizardForm;
			_progressHeader = progressHeader as ProgressHeader;
			_telemetryTracker = telemetryTracker;
			_form.Next += Form_Next;
			_form.Back += Form_Back;
			_form.Finish += Form_Finish;
			_form.Cancel += Form_Cancel;
			_form.Help += Form_Help;
			_form.Closed += Form_Closed;
			if (_progressHeader != null)
			{
				_progressHeader.SelectedPage += ProgressHeader_SelectedPage;
			}
		}

		public event EventHandler Canceled;

		public event EventHandler Finished;

		public IMessageService MessageService => GlobalServices.MessageService;

		public string Title
		{
			get { return _form.Title; }
			set { _form.Title = value; }
		}

		public Icon TitleIcon
		{
			get { return _form.TitleIcon; }
			set { _form.TitleIcon = value; }
		}

		public IShowMessageInWizard ShowMessageService =>
			_showMessageService ?? (_showMessageService = new ShowMessageInWizardService(MessageService));

		public TWizardData Data => _data;

		public IWin32Window NativeWindow => _form.NativeWindow;

		/// <summary>
		/// The wizard's id.
		/// </summary>
		protected string Id => _id;

		protected IList<IWizardPageReference<TWizardData>> WizardPages => _pages;

		protected IWizardPageReference<TWizardData> CurrentPage => _current >= 0 ? _pages[_current] : null;

		/// <summary>
		/// Adds the wizard's pages, in order, with <see cref="AddWizardPage"/>.
		/// </summary>
		protected abstract void AddWizardPages();

		protected void AddWizardPage(IWizardPageReference<TWizardData> wizardPageReference)
		{
			_pages.Add(wizardPageReference);
		}

		public WizardDialogResult ShowDialog(IWin32Window owner)
		{
			Start();
			return _form.ShowDialog(owner);
		}

		public void Show(IWin32Window owner)
		{
			Start();
			_form.Show(owner);
		}

		public void UpdateCurrentPageState()
		{
			var page = CurrentPage?.WizardPage;
			if (page == null)
			{
				return;
			}

			bool hasNext = NextAvailable(_current) >= 0;
			// Next and Finish are enabled only while the page is valid.
			bool valid = !(page is AbstractWizardPage<TWizardData> wizardPage) || wizardPage.IsValid;
			_form.NextButtonEnabled = page.CanNext && hasNext && valid;
			_form.BackButtonEnabled = page.CanBack && _history.Count > 0;
			_form.FinishButtonEnabled = page.CanFinish && valid;
			_form.CancelButtonEnabled = page.CanCancel;
			_form.DefaultButton = page.CanNext && hasNext ? WizardAcceptButton.Next
				: page.CanFinish ? WizardAcceptButton.Finish : WizardAcceptButton.None;

			_progressHeader?.UpdateAvailablePages(_pages.Select(p => p.WizardPage.Available).ToList());
		}

		/// <summary>
		/// Shows the current page's validity in the progress header, and the buttons it allows.
		/// </summary>
		internal void UpdateProgressHeader()
		{
			if (CurrentPage?.WizardPage is AbstractWizardPage<TWizardData> page)
			{
				_progressHeader?.SetCurrentPage(_current, page.IsValid);
			}

			UpdateCurrentPageState();
		}

		/// <summary>
		/// True when every available page is valid.
		/// </summary>
		internal bool VerifyPageValidations()
		{
			return _pages.Where(p => p.WizardPage.Available).All(p => !(p.WizardPage is AbstractWizardPage<TWizardData> page) || page.IsValid);
		}

		public void ReloadCurrentPage()
		{
			if (CurrentPage != null)
			{
				_form.ReloadCurrentPage(CurrentPage);
				UpdateCurrentPageState();
			}
		}

		public void Close(WizardDialogResult result)
		{
			_form.Close(result);
		}

		/// <summary>
		/// False when the page refuses to be left or there is no further page.
		/// </summary>
		public bool Next()
		{
			var page = CurrentPage?.WizardPage;
			int next;
			if (page == null || !page.OnNext() || (next = NextAvailable(_current)) < 0)
			{
				return false;
			}

			_history.Push(_current);
			ShowPage(next, false);
			return true;
		}

		public bool Back()
		{
			var page = CurrentPage?.WizardPage;
			if (page == null || _history.Count == 0 || !page.OnBack())
			{
				return false;
			}

			ShowPage(_history.Pop(), true);
			return true;
		}

		/// <summary>
		/// The current page is asked to finish; then the data finishes and the wizard closes.
		/// </summary>
		public bool Finish()
		{
			var page = CurrentPage?.WizardPage;
			if (page == null || !page.OnFinish())
			{
				return false;
			}

			_data.OnFinish();
			_telemetryTracker?.TrackFinishAction(WizardDialogResult.OK.ToString());
			Finished?.Invoke(this, EventArgs.Empty);
			_form.Close(WizardDialogResult.OK);
			return true;
		}

		public void Dispose()
		{
			// The wizard disposes itself (its pages, its window) when its window closes; a caller's Dispose after that does nothing more.
			if (_disposed)
			{
				return;
			}

			_disposed = true;
			foreach (var page in _pages)
			{
				page.Dispose();
			}

			if (_progressHeader != null)
			{
				_progressHeader.SelectedPage -= ProgressHeader_SelectedPage;
			}

			_form.Dispose();
		}

		private void Start()
		{
			if (!_initialized)
			{
				_initialized = true;
				AddWizardPages();
				foreach (var reference in _pages)
				{
					reference.WizardPage.Init(new WizardPageSite<TWizardData>(this, reference));
				}

				_progressHeader?.Initialize(_pages
					.Select(p => new KeyValuePair<string, bool>(p.Name, p.WizardPage.Available)).ToList());
				_telemetryTracker?.TracKWizardTitle(Title);
			}

			int first = NextAvailable(-1);
			if (first >= 0)
			{
				ShowPage(first, false);
			}
		}

		private int NextAvailable(int after)
		{
			for (int i = after + 1; i < _pages.Count; i++)
			{
				if (_pages[i].WizardPage.Available)
				{
					return i;
				}
			}

			return -1;
		}

		private void ShowPage(int index, bool back)
		{
			_current = index;
			var reference = _pages[index];
			var site = reference.WizardPage.Site as WizardPageSite<TWizardData>;
			bool first = site == null || !site.HasBeenShown;
			if (site != null)
			{
				site.HasBeenShown = true;
			}

			_form.PageTitle = reference.Name;
			_form.PageSubTitle = reference.Description;
			_form.PageIcon = reference.Icon;
			_form.ReloadCurrentPage(reference);
			reference.WizardPage.OnShow(first, back);
			_telemetryTracker?.AddToVisitedPages(reference.Id);
			UpdateCurrentPageState();
			_progressHeader?.SetCurrentPage(index, true);
		}

		/// <summary>
		/// Going back to an earlier page in the header asks each page on the way to let go, as Back
		/// does; a later visited page is reached through Next, so each page on the way is submitted.
		/// </summary>
		private void ProgressHeader_SelectedPage(object sender, SelectedPageEventArgs e)
		{
			int target = e.PagePosition;
			while (_current > target && _history.Count > 0 && _history.Peek() >= target)
			{
				if (!Back())
				{
					return;
				}
			}

			while (_current < target)
			{
				if (!Next())
				{
					return;
				}
			}
		}

		private void Form_Next(object sender, CancelEventArgs e)
		{
			e.Cancel = !Next();
		}

		private void Form_Back(object sender, CancelEventArgs e)
		{
			e.Cancel = !Back();
		}

		private void Form_Finish(object sender, CancelEventArgs e)
		{
			e.Cancel = !Finish();
		}

		private void Form_Cancel(object sender, CancelEventArgs e)
		{
			var page = CurrentPage?.WizardPage;
			if (page != null && !page.OnCancel())
			{
				e.Cancel = true;
				return;
			}

			_data.OnCancel();
			_telemetryTracker?.TrackFinishAction(WizardDialogResult.Cancel.ToString());
			Canceled?.Invoke(this, EventArgs.Empty);
		}

		private void Form_Help(object sender, EventArgs e)
		{
			var page = CurrentPage?.WizardPage;
			if (page != null)
			{
				_telemetryTracker?.TrackHelpButtonClick(CurrentPage.Name);
				page.OnHelp();
			}
			else
			{
				GlobalServices.HelpService.ShowContextHelp(_id);
			}
		}

		private void Form_Closed(object sender, EventArgs e)
		{
			foreach (var page in _pages.Where(p => p.WizardPage.Site is WizardPageSite<TWizardData> s && s.HasBeenShown))
			{
				page.WizardPage.OnClosed();
			}

			_data.OnClose();
			_telemetryTracker?.PushTelemetryPoints();
			Dispose();
		}
	}
}
