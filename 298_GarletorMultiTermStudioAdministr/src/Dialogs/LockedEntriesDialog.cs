/*
 * Shows the entries of a termbase that are locked and lets the user break chosen locks. The
 * constructor builds the list and a break button, then fills the list from the server. Breaking
 * sends each selected entry's id back to the server and then reads the list again, so the rows
 * show what the server holds after the attempt.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// The entries of a termbase that users hold locked, as the server lists them (each lock with its entry's id and
	/// what else the server tells of it), and breaking the locks chosen.
	/// </summary>
	public class LockedEntriesDialog : AdministratorDialog
	{
		private readonly TermbaseData _Data;
		private readonly ListView _Locks;

		public LockedEntriesDialog(TermbaseData data)
		{
			_Data = data;
			Text = PluginResources.LockedEntriesDialog_Title;
			// The list fills the dialog, and the first column holds the entry id that
			// BreakSelected later reads back as item.Text.
			_Locks = Add(null, new ListView { View = View.Details, FullRowSelect = true, Name = "_Locks" }, true);
			_Locks.Columns.Add(PluginResources.LockedEntriesDialog_Entry, 80);
			_Locks.Columns.Add(PluginResources.LockedEntriesDialog_Details, 300);
			var breakButton = Add(null, new Button { Text = PluginResources.LockedEntriesDialog_Break, AutoSize = true, Name = "_Break" });
			breakButton.Dock = DockStyle.None;
			breakButton.Click += (sender, e) => BreakSelected();
			ShowLocks();
		}

		private void ShowLocks()
		{
			_Locks.Items.Clear();
			string xml = _Data.Connector.Termbase.GetConceptLocks(_Data.PhysicalName);
			// A null or empty answer leaves the list empty.
			if (string.IsNullOrEmpty(xml)) return;
			// A row is made for each element, at any depth, that carries an id as an attribute or
			// a child; elements without one are skipped.
			foreach (XElement entry in XDocument.Parse(xml).Descendants().Where(element => EntryId(element) != null))
			{
				// All non-id child values come first, then all non-id attribute values; for
				// example, <lock entryID="12" user="u1"><time>t</time></lock> gives the row "12"
				// with the details "t, u1".
				string details = string.Join(", ", entry.Elements().Where(element => !IsId(element.Name.LocalName)).Select(element => element.Value.Trim())
					.Concat(entry.Attributes().Where(attribute => !IsId(attribute.Name.LocalName)).Select(attribute => attribute.Value)));
				_Locks.Items.Add(new ListViewItem(new[] { EntryId(entry), details }));
			}
		}

		private static bool IsId(string name)
		{
			return string.Equals(name, "conceptID", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "entryID", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>The entry id an element of the list carries (as its conceptID or entryID), else null.</summary>
		private static string EntryId(XElement element)
		{
			XAttribute attribute = element.Attributes().FirstOrDefault(a => IsId(a.Name.LocalName));
			if (attribute != null) return attribute.Value;
			// An attribute id wins over a child id, and the child's text is trimmed.
			return element.Elements().FirstOrDefault(e => IsId(e.Name.LocalName))?.Value.Trim();
		}

		private void BreakSelected()
		{
			if (_Locks.SelectedItems.Count == 0
				|| GlobalServices.MessageService.AskYesNoQuestion(this, PluginResources.LockedEntriesDialog_ConfirmBreak) != DialogResult.Yes)
			{
				return;
			}
			try
			{
				foreach (ListViewItem item in _Locks.SelectedItems)
				{
					// A failure, such as an id that int.Parse can't read, ends the loop, and locks
					// broken before it stay broken.
					_Data.Connector.Termbase.BreakLock(_Data.PhysicalName, int.Parse(item.Text));
				}
			}
			catch (Exception exception)
			{
				GlobalServices.MessageService.ShowError(this, exception);
			}
			// The list is read again even after an error, so it shows which locks remain.
			ShowLocks();
		}
	}
}
