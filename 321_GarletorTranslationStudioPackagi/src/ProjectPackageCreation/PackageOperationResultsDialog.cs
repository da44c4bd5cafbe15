/*
 * Shows how a package operation ended as read-only text. SetPackageOperationInfo builds the text
 * from the operation's name and status, each message it reported, and then the exception's
 * message. Results returns what the box holds. Either argument may be null, and its lines are then
 * left out; with both null the box is emptied.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation
{
	/// <summary>
	/// Shows how a package operation ended: its name and status, the messages it reported and the error it failed
	/// with, if any.
	/// </summary>
	public class PackageOperationResultsDialog : Form
	{
		private readonly TextBox _results;

		public PackageOperationResultsDialog()
		{
			Text = StringResources.PackageOperationResultsDialog_Title;
			Size = new Size(600, 400);
			StartPosition = FormStartPosition.CenterParent;
			// With word wrap off and both scrollbars, each message stays on one line and long ones
			// scroll sideways.
			_results = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };
			var close = new Button { Text = StringResources.PackageOperationResultsDialog_Close, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Controls.Add(_results);
			Controls.Add(close);
			AcceptButton = close;
			// Enter and Escape both press the one Close button.
			CancelButton = close;
		}

		/// <summary>The text the dialog shows.</summary>
		public string Results => _results.Text;

		public void SetPackageOperationInfo(IPackageOperation packageOperation, Exception exception)
		{
			var text = new StringBuilder();
			if (packageOperation != null)
			{
				text.AppendLine(string.Format(StringResources.PackageOperationResultsDialog_Status, packageOperation.Name, packageOperation.Status));
				if (packageOperation.Result != null)
				{
					foreach (var message in packageOperation.Result.Messages)
					{
						// Each reported message becomes one line in the form "Error: source:
						// text", in the order the result lists them.
						text.AppendLine($"{message.Level}: {message.Source}: {message.Message}");
					}
				}
			}
			if (exception != null)
			{
				text.AppendLine(exception.Message);
			}
			_results.Text = text.ToString();
		}
	}
}
