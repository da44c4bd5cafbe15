/*
 * Shows the termbase configuration set through Model in a checked list view and writes the user's
 * changes straight into its Termbases list and each termbase's Enabled flag. Every add, remove or
 * move is followed by LoadTermbases, which rebuilds all rows from that list in its order, each
 * row's Tag holding its termbase, so a row's index equals its termbase's index. Check-box clicks
 * reach the termbase through OnItemChecked, except while rows are being rebuilt. The providers'
 * user interfaces are fetched on first use and then reused for the add menu and the duplicate
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi.Implementation.TermbaseApi;
using TermbaseSettings = Garletor.MultiTerm.Core.Settings.TermbaseSettings;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.ProjectManagement.Terminology
{
	/// <summary>
	/// The termbases of a project's termbase configuration (<see cref="Model"/>), in the order they are searched: each
	/// enabled or disabled with its check box, moved up and down, added through the terminology providers' user
	/// interfaces (a termbase already in the list is refused) and removed, where <see cref="AllowAddRemove"/>.
	/// </summary>
	public class ProjectTermbasesControl : UserControl, IWizardControl
	{
		private readonly ListView _termbasesListView;
		private readonly Button _addButton;
		private readonly Button _removeButton;
		private readonly ContextMenuStrip _providersMenu = new ContextMenuStrip();
		private IProjectTermbaseConfiguration _model;
		private List<ITerminologyProviderWinFormsUI> _providerUIs;
		/// <summary>
		/// True only while LoadTermbases rebuilds the rows, so check events raised by rows added
		/// with their stored state are not written back.
		/// </summary>
		private bool _loading;

		public ProjectTermbasesControl()
		{
			_termbasesListView = new ListView { Name = "_termbasesListView", Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, CheckBoxes = true, FullRowSelect = true, HideSelection = false, MultiSelect = false, ShowItemToolTips = true };
			_termbasesListView.Columns.Add("Termbase", 250);
			_termbasesListView.Columns.Add("Location", 350);
			_termbasesListView.ItemChecked += (s, e) => OnItemChecked(e.Item);
			_addButton = new Button { Text = "Add...", AutoSize = true };
			_addButton.Click += (s, e) => ShowProviders();
			_removeButton = new Button { Text = "Remove", AutoSize = true };
			_removeButton.Click += (s, e) => RemoveSelectedTermbase();
			var upButton = new Button { Text = "Up", AutoSize = true };
			upButton.Click += (s, e) => MoveSelectedTermbase(-1);
			var downButton = new Button { Text = "Down", AutoSize = true };
			downButton.Click += (s, e) => MoveSelectedTermbase(1);
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			buttons.Controls.AddRange(new Control[] { _addButton, _removeButton, upButton, downButton });
			Controls.Add(_termbasesListView);
			Controls.Add(buttons);
		}

		public IProjectTermbaseConfiguration Model
		{
			get { return _model; }
			set
			{
				_model = value;
				LoadTermbases();
			}
		}

		/// <summary>
		/// Reads back the add button's state; setting it enables or disables both add and remove,
		/// but not the up and down buttons.
		/// </summary>
		public bool AllowAddRemove
		{
			get { return _addButton.Enabled; }
			set
			{
				_addButton.Enabled = value;
				_removeButton.Enabled = value;
			}
		}

		/// <summary>The terminology providers' user interfaces the add button offers.</summary>
		private List<ITerminologyProviderWinFormsUI> ProviderUIs => _providerUIs ?? (_providerUIs = TerminologyProviderManager.Instance.GetTerminologyProviderWinFormsUIs() ?? new List<ITerminologyProviderWinFormsUI>());

		/// <summary>
		/// Adds the termbases of the providers, enabled, after those listed: a file termbase by its path, another by its
		/// provider's address and its name. One already listed is refused with a message.
		/// </summary>
		public void AddTermbases(IEnumerable<ITerminologyProvider> providers)
		{
			if (_model == null || providers == null)
			{
				return;
			}
			foreach (var provider in providers)
			{
				// A provider whose address, once unqualified, is a file is stored as local; any
				// other is marked custom.
				var settings = new TermbaseSettings { Local = TermbaseSettings.GetProviderUnqualifiedUri(provider.Uri).IsFile };
				settings.IsCustom = !settings.Local;
				settings.CreatePath(provider.Uri, provider.Name);
				var termbase = new ProjectTermbase(provider.Name, settings.ToXml(), null, true);
				// Termbases are compared by the id of their settings, and listed ones without
				// settings XML never match. Accepted termbases join the list at once, so a second
				// provider with the same id in one batch is refused too.
				if (_model.Termbases.Any(listed => !string.IsNullOrEmpty(listed.SettingsXml) && TermbaseSettings.FromXml(listed.SettingsXml).GetId() == settings.GetId()))
				{
					GlobalServices.MessageService.ShowError(TerminologySettingsHelpers.GetDuplicateTermbaseMessage(ProviderUIs, termbase));
					continue;
				}
				_model.Termbases.Add(termbase);
			}
			// Runs once after the loop, even when every termbase was refused.
			_model.GuessLanguageIndexes();
			LoadTermbases();
		}

		private void ShowProviders()
		{
			// The menu is rebuilt on each click, with one item per provider user interface; the
			// termbases picked in that provider's browse dialog go to AddTermbases, which ignores
			// a null result.
			_providersMenu.Items.Clear();
			foreach (var providerUI in ProviderUIs)
			{
				var ui = providerUI;
				_providersMenu.Items.Add(ui.TypeName, null, (s, e) => AddTermbases(ui.Browse(FindForm())));
			}
			_providersMenu.Show(_addButton, 0, _addButton.Height);
		}

		private void RemoveSelectedTermbase()
		{
			// Acts only when exactly one row is selected; that row's Tag is the termbase to take
			// out.
			if (_model != null && _termbasesListView.SelectedItems.Count == 1)
			{
				_model.Termbases.Remove((IProjectTermbase)_termbasesListView.SelectedItems[0].Tag);
				LoadTermbases();
			}
		}

		private void MoveSelectedTermbase(int offset)
		{
			if (_model == null || _termbasesListView.SelectedItems.Count != 1)
			{
				return;
			}
			var termbase = (IProjectTermbase)_termbasesListView.SelectedItems[0].Tag;
			var index = _model.Termbases.IndexOf(termbase);
			// A move past either end does nothing: with three termbases, moving index 0 by -1
			// gives -1, and moving index 2 by 1 gives 3, which equals Count.
			if (index + offset < 0 || index + offset >= _model.Termbases.Count)
			{
				return;
			}
			_model.Termbases.RemoveAt(index);
			_model.Termbases.Insert(index + offset, termbase);
			LoadTermbases();
			// LoadTermbases cleared the selection, so the moved row is selected again at its new
			// index.
			_termbasesListView.Items[index + offset].Selected = true;
		}

		private void OnItemChecked(ListViewItem item)
		{
			if (!_loading && item.Tag is IProjectTermbase termbase)
			{
				termbase.Enabled = item.Checked;
			}
		}

		private void LoadTermbases()
		{
			_loading = true;
			_termbasesListView.BeginUpdate();
			_termbasesListView.Items.Clear();
			foreach (var termbase in _model?.Termbases ?? Enumerable.Empty<IProjectTermbase>())
			{
				var (name, toolTip) = TerminologySettingsHelpers.GetDisplayNameAndToolTip(_providerUIs, termbase);
				// The second column shows the tool tip text as the termbase's location.
				_termbasesListView.Items.Add(new ListViewItem(new[] { name, toolTip }) { Tag = termbase, Checked = termbase.Enabled, ToolTipText = toolTip });
			}
			_termbasesListView.EndUpdate();
			_loading = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The providers menu is not among Controls, so the base disposal does not reach
				// it.
				_providersMenu.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
