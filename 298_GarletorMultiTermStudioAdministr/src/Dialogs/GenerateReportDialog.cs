/*
 * Collects a date range, user names and a per-day flag. Generate asks the connector's server for
 * the usage report and shows the text in the read-only box. The base Accept is kept as it is.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// The server's usage report: for the users named (all when none is) between two dates, in all or per day, as
	/// the server writes it.
	/// </summary>
	public class GenerateReportDialog : AdministratorDialog
	{
		private readonly ITerminologyConnector _Connector;
		private readonly DateTimePicker _From;
		private readonly DateTimePicker _To;
		private readonly TextBox _Users;
		private readonly CheckBox _PerDay;
		private readonly TextBox _Report;

		public GenerateReportDialog(ITerminologyConnector connector)
		{
			_Connector = connector;
			Text = PluginResources.GenerateReportDialog_Title;
			ClientSize = new System.Drawing.Size(520, 460);
			// By default the range runs from one month before today up to today.
			_From = Add(PluginResources.GenerateReportDialog_From, new DateTimePicker { Value = DateTime.Today.AddMonths(-1), Name = "_From" });
			_To = Add(PluginResources.GenerateReportDialog_To, new DateTimePicker { Value = DateTime.Today, Name = "_To" });
			_Users = Add(PluginResources.GenerateReportDialog_Users, new TextBox { Name = "_Users" });
			_PerDay = Add(null, new CheckBox { Text = PluginResources.GenerateReportDialog_PerDay, AutoSize = true, Name = "_PerDay" });
			var generate = Add(null, new Button { Text = PluginResources.GenerateReportDialog_Generate, AutoSize = true, Name = "_Generate" });
			generate.Dock = DockStyle.None;
			generate.Click += (sender, e) => Generate();
			_Report = Add(null, new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Name = "_Report" }, true);
		}

		private void Generate()
		{
			try
			{
				// Time of day is dropped, and one day is added to the end date so the whole last
				// day is covered. For example, 1 to 31 March sends 1 March and 1 April. The user
				// text is trimmed, and it is an empty string when nothing is typed.
				_Report.Text = _Connector.Server.GetUsageReport(_Users.Text.Trim(), _From.Value.Date, _To.Value.Date.AddDays(1), _PerDay.Checked);
			}
			catch (Exception exception)
			{
				// Any failure is shown as an error, and the previous report text stays in the box.
				GlobalServices.MessageService.ShowError(this, exception);
			}
		}
	}
}
