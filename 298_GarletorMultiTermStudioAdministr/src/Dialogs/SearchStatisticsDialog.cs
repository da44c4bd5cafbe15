/*
 * Shows the search statistics the server reports for a termbase as read-only text, and lets the
 * user clear them after confirming. Each reset is followed by a fresh read, so the box shows the
 * counts as they stand after clearing.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// What the server counted of the searches in a termbase, as it writes it, and clearing the counts.
	/// </summary>
	public class SearchStatisticsDialog : AdministratorDialog
	{
		private readonly TermbaseData _Data;
		private readonly TextBox _Statistics;

		public SearchStatisticsDialog(TermbaseData data)
		{
			_Data = data;
			Text = PluginResources.SearchStatisticsDialog_Title;
			ClientSize = new System.Drawing.Size(520, 420);
			_Statistics = Add(null, new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Name = "_Statistics" }, true);
			var reset = Add(null, new Button { Text = PluginResources.SearchStatisticsDialog_Reset, AutoSize = true, Name = "_Reset" });
			reset.Dock = DockStyle.None;
			reset.Click += (sender, e) => Reset();
			ShowStatistics();
		}

		private void ShowStatistics()
		{
			// The server's text is shown as given, without wrapping, so long lines keep their
			// layout and scroll.
			_Statistics.Text = _Data.Connector.Termbase.GetSearchStatistics(_Data.PhysicalName);
		}

		private void Reset()
		{
			if (GlobalServices.MessageService.AskYesNoQuestion(this, PluginResources.SearchStatisticsDialog_ConfirmReset) != DialogResult.Yes)
			{
				return;
			}
			try
			{
				// The current local time is passed to the reset call; the text is read again only
				// if the reset succeeds.
				_Data.Connector.Termbase.ResetSearchStatistics(_Data.PhysicalName, DateTime.Now);
				ShowStatistics();
			}
			catch (Exception exception)
			{
				GlobalServices.MessageService.ShowError(this, exception);
			}
		}
	}
}
