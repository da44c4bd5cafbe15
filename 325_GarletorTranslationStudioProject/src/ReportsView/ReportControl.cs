using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
	/// <summary>
	/// One report, as its first format (the report's own XML) renders it, as text; printed page by page.
	/// </summary>
	internal class ReportControl : UserControl
	{
		private readonly TextBox _text;
		private IReport _report;

		public ReportControl()
		{
			_text = new TextBox { Name = "ReportText", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
			Controls.Add(_text);
		}

		public IReport Report
		{
			get => _report;
			set
			{
				_report = value;
				_text.Text = value == null || value.AvailableFormats.Length == 0
					? string.Empty
					: Encoding.UTF8.GetString(value.RenderReport(value.AvailableFormats[0]));
			}
		}

		/// <summary>
		/// Prints the report's text on the printer the user picks.
		/// </summary>
		public void Print()
		{
			var lines = _text.Lines;
			var next = 0;
			using (var document = new PrintDocument { DocumentName = _report?.Name })
			using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
			{
				document.PrintPage += (sender, e) =>
				{
					float y = e.MarginBounds.Top;
					var height = _text.Font.GetHeight(e.Graphics);
					while (next < lines.Length && y + height <= e.MarginBounds.Bottom)
					{
						e.Graphics.DrawString(lines[next++], _text.Font, Brushes.Black, e.MarginBounds.Left, y);
						y += height;
					}
					e.HasMorePages = next < lines.Length;
				};
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					document.Print();
				}
			}
		}
	}
}
