using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	/// <summary>
	/// The find and replace dialog: a find tab and (unless the view only finds) a replace tab over the view's find and
	/// replace provider. Its texts and options are the user's settings of the group the view names, read when it opens
	/// and written when it closes.
	/// </summary>
	public class FindAndReplaceDialog : Form, IFindAndReplaceDialog
	{
		private readonly IFindAndReplaceProvider _provider;
		private readonly FindAndReplacePreferences _preferences;
		private readonly string _searchText;
		private TabControl tabControl;
		private TabPage findTab;
		private TabPage replaceTab;
		private FindEventArgs _lastFindArgs;

		/// <param name="canReplaceSource">Whether the source can be searched and replaced in (else only the target).</param>
		/// <param name="preferencesId">The id of the user's settings group the dialog keeps its texts and options in.</param>
		/// <param name="searchText">A text the find box starts with, or null for the one last found.</param>
		/// <param name="findOnly">Whether the view only finds: the replace tab is left out.</param>
		/// <param name="provider">What finds and replaces in the view.</param>
		public FindAndReplaceDialog(bool canReplaceSource, string preferencesId, string searchText, bool findOnly, IFindAndReplaceProvider provider)
		{
			_provider = provider;
			_searchText = searchText;
			_preferences = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<FindAndReplacePreferences>(preferencesId);
			InitializeComponent();
			FindControl = new FindControl { Dock = DockStyle.Fill, CanSearchSource = true };
			ReplaceControl = new ReplaceControl { Dock = DockStyle.Fill, CanReplaceSource = canReplaceSource };
			findTab.Controls.Add(FindControl);
			replaceTab.Controls.Add(ReplaceControl);
			if (findOnly)
			{
				tabControl.TabPages.Remove(replaceTab);
			}
			FindControl.FindInvoked += OnFindInvoked;
			ReplaceControl.FindInvoked += OnFindInvoked;
			ReplaceControl.ReplaceInvoked += (sender, e) => _provider?.Replace(e);
			ReplaceControl.ReplaceAllInvoked += (sender, e) =>
			{
				if (_lastFindArgs != null)
				{
					_provider?.ReplaceAll(_lastFindArgs, e);
				}
			};
			FindControl.StateChanged += (sender, e) => FitTo(FindControl);
			ReplaceControl.StateChanged += (sender, e) => FitTo(ReplaceControl);
			tabControl.SelectedIndexChanged += (sender, e) => ActivateTab();
			LoadSettings();
		}

		public FindControl FindControl { get; }

		public ReplaceControl ReplaceControl { get; }

		/// <summary>
		/// Puts the dialog at the top right of the parent's window.
		/// </summary>
		public void SetInitialLocation(Control parent)
		{
			if (parent == null)
			{
				StartPosition = FormStartPosition.CenterScreen;
				return;
			}
			StartPosition = FormStartPosition.Manual;
			var parentBounds = parent.RectangleToScreen(parent.ClientRectangle);
			Location = new Point(Math.Max(parentBounds.Left, parentBounds.Right - Width - 20), parentBounds.Top + 60);
		}

		public void ShowFindControl()
		{
			tabControl.SelectedTab = findTab;
			ActivateTab();
		}

		public void ShowReplaceControl()
		{
			if (tabControl.TabPages.Contains(replaceTab))
			{
				tabControl.SelectedTab = replaceTab;
			}
			ActivateTab();
		}

		/// <summary>
		/// Enables or disables the replace tab (a read-only view only finds); disabled, the find tab is shown.
		/// </summary>
		public void EnableReplaceTab(bool enable)
		{
			replaceTab.Enabled = enable;
			ReplaceControl.Enabled = enable;
			if (!enable && tabControl.SelectedTab == replaceTab)
			{
				ShowFindControl();
			}
		}

		private IFindAndReplaceTab ActiveTab => tabControl.SelectedTab == replaceTab ? ReplaceControl : FindControl;

		private void ActivateTab()
		{
			var tab = ActiveTab;
			CancelButton = tab.GetCloseButton();
			AcceptButton = tab.GetFindButton();
			tab.Activate();
		}

		private void OnFindInvoked(object sender, FindEventArgs e)
		{
			_lastFindArgs = e;
			_provider?.Find(e);
		}

		private void FitTo(IFindAndReplaceTab tab)
		{
			if (tab == ActiveTab)
			{
				ClientSize = new Size(ClientSize.Width, Math.Max(ClientSize.Height, tab.ContentHeight + tabControl.DisplayRectangle.Top + 8));
			}
		}

		private void LoadSettings()
		{
			FindControl.LoadSettings(_preferences, null, _searchText, null);
			ReplaceControl.LoadSettings(_preferences, null, _searchText, null);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			ActiveTab.SaveSettings(_preferences);
			base.OnFormClosing(e);
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FindAndReplaceDialog));
			tabControl = new TabControl { Dock = DockStyle.Fill, Name = "tabControl" };
			findTab = new TabPage { Name = "findTab" };
			replaceTab = new TabPage { Name = "replaceTab" };
			resources.ApplyResources(findTab, "findTab");
			resources.ApplyResources(replaceTab, "replaceTab");
			SuspendLayout();
			tabControl.TabPages.Add(findTab);
			tabControl.TabPages.Add(replaceTab);
			Controls.Add(tabControl);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			KeyPreview = true;
			resources.ApplyResources(this, "$this");
			Name = "FindAndReplaceDialog";
			ResumeLayout(false);
		}
	}
}
