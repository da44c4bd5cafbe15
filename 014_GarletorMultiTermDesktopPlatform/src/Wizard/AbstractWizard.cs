using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
	/// <summary>
	/// Base of a wizard: it drives a wizard form through the pages its subclass adds. A page is
	/// initialised when the wizard is first shown; Next goes to the next available page, Back to the
	/// page shown before, Finish and Cancel end the wizard with the data's OnFinish or OnCancel.
	/// </summary>
	public abstract class AbstractWizard<TWizardData> : IWizard<TWizardData> where TWizardData : IWizardData
	{
		private readonly string _helpTopic;
		private readonly TWizardData _data;
		private readonly IWizardForm<TWizardData> _form;
		private readonly List<IWizardPageReference<TWizardData>> _pages = new List<IWizardPageReference<TWizardData>>();
		private readonly Stack<int> _history = new Stack<int>();
		private IShowMessageInWizard _showMessageService;
		private bool _initialized;
		private int _current = -1;

		protected AbstractWizard(string helpTopic, TWizardData data, IWizardForm<TWizardData> wizardForm)
		{
			_helpTopic = helpTopic;
			_data = data;
			_form = wizardForm;
			_form.Next += Form_Next;
			_form.Back += Form_Back;
			_form.Finish += Form_Finish;
			_form.Cancel += Form_Cancel;
			_form.Help += Form_Help;
			_form.Closed += Form_Closed;
		}

		/// <summary>
		/// A wizard whose window shows its steps in a progress header.
		/// </summary>
		protected AbstractWizard(string helpTopic, TWizardData data, IWizardForm<TWizardData> wizardForm, IProgressHeader progressHeader)
			: this(helpTopic, data, wizardForm)
		{
			ProgressHeader = progressHeader;
		}

		public event EventHandler Canceled;

		/// <summary>
		/// The header that shows the wizard's steps; null for a wizard without one.
		/// </summary>
		protected IProgressHeader ProgressHeader { get; private set; }

		public event EventHandler Finished;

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

		public IShowMessageInWizard ShowMessageService
		{
			get { return _showMessageService ?? (_showMessageService = new ShowMessageInWizardService(_form.NativeWindow)); }
		}

		public TWizardData Data
		{
			get { return _data; }
		}

		public IWin32Window NativeWindow
		{
			get { return _form.NativeWindow; }
		}

		/// <summary>
		/// The help topic of pages whose reference gives none.
		/// </summary>
		protected string HelpTopic
		{
			get { return _helpTopic; }
		}

		protected IList<IWizardPageReference<TWizardData>> WizardPages
		{
			get { return _pages; }
		}

		protected IWizardPageReference<TWizardData> CurrentPage
		{
			get { return _current >= 0 ? _pages[_current] : null; }
		}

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
			_form.NextButtonEnabled = page.CanNext && hasNext;
			_form.BackButtonEnabled = page.CanBack && _history.Count > 0;
			_form.FinishButtonEnabled = page.CanFinish;
			_form.CancelButtonEnabled = page.CanCancel;
			_form.DefaultButton = page.CanNext && hasNext ? WizardAcceptButton.Next
				: page.CanFinish ? WizardAcceptButton.Finish : WizardAcceptButton.None;
		}

		public void ReloadCurrentPage()
		{
			if (CurrentPage != null)
			{
				_form.ReloadCurrentPage(CurrentPage, true);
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
		/// Every page that has been shown is asked to finish, the current one first; then the data finishes
		/// and the wizard closes.
		/// </summary>
		public bool Finish()
		{
			var page = CurrentPage?.WizardPage;
			if (page == null || !page.OnFinish())
			{
				return false;
			}

			_data.OnFinish();
			Finished?.Invoke(this, EventArgs.Empty);
			_form.Close(WizardDialogResult.OK);
			return true;
		}

		public void Dispose()
		{
			foreach (var page in _pages)
			{
				page.Dispose();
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
			_form.ReloadCurrentPage(reference, false);
			reference.WizardPage.OnShow(first, back);
			UpdateCurrentPageState();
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
			Canceled?.Invoke(this, EventArgs.Empty);
		}

		private void Form_Help(object sender, EventArgs e)
		{
			var page = CurrentPage?.WizardPage;
			if (page != null)
			{
				page.OnHelp();
			}
			else
			{
				GlobalServices.HelpService.ShowContextHelp(_helpTopic);
			}
		}

		private void Form_Closed(object sender, EventArgs e)
		{
			foreach (var page in _pages.Where(p => p.WizardPage.Site is WizardPageSite<TWizardData> s && s.HasBeenShown))
			{
				page.WizardPage.OnClosed();
			}

			_data.OnClose();
		}
	}
}
