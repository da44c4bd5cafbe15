/*
 * Builds one scrolling column of labels and links over an account view model. ShowValues fills the
 * column at construction, and again on each PropertyChanged the view model raises, moving to the
 * control's thread when the event comes from another one. Each command link takes its enabled
 * state from its command's CanExecute and follows CanExecuteChanged. Every click goes through
 * Execute, which runs a command only when it is present and can execute.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.Platform.UI.UserAccount;

namespace Garletor.TranslationStudio.UI.AccoutMenu
{
	/// <summary>
	/// The account page of the application menu: who is signed in to which account and region, the
	/// program's version and licence, a newer version when there is one, and links to the account's
	/// commands. It shows the view model's values again whenever the view model announces a change.
	/// </summary>
	internal class AccountMenuControl : UserControl
	{
		/// <summary>
		/// Only read here; every value the page shows is taken from it in ShowValues.
		/// </summary>
		private readonly IAccountMenuViewModel _viewModel;
		private readonly PictureBox _avatar = new PictureBox { Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom };
		private readonly Label _userName = NewLabel();
		private readonly Label _userEmail = NewLabel();
		private readonly Label _account = NewLabel();
		private readonly Label _region = NewLabel();
		private readonly Label _version = NewLabel();
		private readonly Label _licence = NewLabel();
		private readonly Label _licenceType = NewLabel();
		private readonly Label _subscription = NewLabel();
		private readonly LinkLabel _newVersion = new LinkLabel { AutoSize = true };
		private readonly LinkLabel _releaseNotes = new LinkLabel { AutoSize = true };

		public AccountMenuControl(IAccountMenuViewModel viewModel)
		{
			_viewModel = viewModel;

			// WrapContents off keeps a single column, and AutoScroll lets it scroll when the
			// content is taller than the page.
			var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(12) };
			// With a top-down flow, this order is the order the items appear on screen, with the
			// command links below them.
			panel.Controls.AddRange(new Control[] { _avatar, _userName, _userEmail, _account, _region, _subscription, _licence, _licenceType, _version, _newVersion, _releaseNotes });
			panel.Controls.Add(NewCommandLink(StringResources.AccountMenu_ProductActivation, viewModel.ProductActivationCommand));
			panel.Controls.Add(NewCommandLink(StringResources.AccountMenu_LicenseAgreement, viewModel.LicenseAgreementCommand));
			panel.Controls.Add(NewCommandLink(StringResources.AccountMenu_AppStore, viewModel.AppStoreCommand));
			panel.Controls.Add(NewCommandLink(StringResources.AccountMenu_UsefulTips, viewModel.UsefulTipsCommand));
			panel.Controls.Add(NewCommandLink(StringResources.AccountMenu_KnowledgeBase, viewModel.KnowledgeBaseCommand));
			Controls.Add(panel);

			// The link is read from the view model at click time, so a later update is used
			// without rebuilding the page.
			_newVersion.LinkClicked += (sender, e) => Execute(_viewModel.OpenLinkCommand, _viewModel.LatestVersionLink);
			_releaseNotes.LinkClicked += (sender, e) => Execute(_viewModel.OpenLinkCommand, _viewModel.ReleaseNotesUri);

			// A view model that does not raise PropertyChanged is shown only once, as it was at
			// construction.
			if (_viewModel is INotifyPropertyChanged observable)
			{
				observable.PropertyChanged += (sender, e) => OnViewModelChanged();
			}
			ShowValues();
		}

		private void OnViewModelChanged()
		{
			// Changes announced after the control is disposed are dropped, so no disposed label is
			// touched.
			if (IsDisposed)
			{
				return;
			}

			if (InvokeRequired)
			{
				// BeginInvoke queues ShowValues on the control's own thread and does not wait for
				// it.
				BeginInvoke(ShowValues);
			}
			else
			{
				ShowValues();
			}
		}

		private void ShowValues()
		{
			var loggedIn = _viewModel.IsLoggedIn;
			_avatar.Image = _viewModel.Avatar?.ToBitmap();
			// The avatar shows only when the user is signed in and an image came back, so a
			// signed-out user's avatar stays hidden.
			_avatar.Visible = loggedIn && _avatar.Image != null;
			_userName.Text = _viewModel.UserName;
			_userEmail.Text = _viewModel.UserEmail;
			_account.Text = _viewModel.SelectedAccount;
			_region.Text = _viewModel.Region;
			_userName.Visible = _userEmail.Visible = _account.Visible = _region.Visible = loggedIn;
			_subscription.Text = _viewModel.SubscriptionText;
			_licence.Text = _viewModel.ProductLicenseText;
			_licenceType.Text = _viewModel.ProductLicenseTypeText;
			_version.Text = _viewModel.StudioVersion;
			// An empty NewVersionText leaves the link blank and hidden; otherwise the link shows
			// that text, a space, then DownloadText.
			_newVersion.Text = string.IsNullOrEmpty(_viewModel.NewVersionText) ? string.Empty : _viewModel.NewVersionText + " " + _viewModel.DownloadText;
			_newVersion.Visible = !string.IsNullOrEmpty(_viewModel.NewVersionText);
			_releaseNotes.Text = StringResources.AccountMenu_ReleaseNotes;
			_releaseNotes.Visible = !string.IsNullOrEmpty(_viewModel.ReleaseNotesUri);
		}

		private static Label NewLabel()
		{
			return new Label { AutoSize = true };
		}

		private static LinkLabel NewCommandLink(string text, ICommand command)
		{
			// A null command gives a link that stays disabled; CanExecute gets null, the same
			// parameter the click later passes.
			var link = new LinkLabel { AutoSize = true, Text = text, Enabled = command?.CanExecute(null) ?? false };
			link.LinkClicked += (sender, e) => Execute(command, null);
			if (command != null)
			{
				command.CanExecuteChanged += (sender, e) => link.Enabled = command.CanExecute(null);
			}
			return link;
		}

		private static void Execute(ICommand command, object parameter)
		{
			// CanExecute is checked again at click time, because the state may have changed since
			// the link was enabled.
			if (command != null && command.CanExecute(parameter))
			{
				command.Execute(parameter);
			}
		}
	}
}
