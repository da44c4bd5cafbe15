/*
 * Writes the analysis table as an HTML clipboard document to a GUID-named .clp file in the local
 * reports temp folder and returns that path. The layout is a CF_HTML description header followed
 * by the HTML itself. A separate STA thread writes the file while the caller waits on Join, so the
 * path is returned only after that thread has finished.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Report
{
	public class ClipboardReportGenerator : AbstractTableReportGenerator
	{
		private ILocation location;

		public ClipboardReportGenerator(IAnalysisResultService analysisResultService, ILocation location) : base(analysisResultService)
		{
			this.location = location;
		}
		public override string Extension => "clp";

		public override IList<string> GenerateReportData(string reportFolderPath, DataTable dataTable)
		{
			var localLocation = location.GetLocalReportsTempFolder();
			var fullId = System.Guid.NewGuid().ToString();
			// Each call creates a new GUID, so repeated reports get separate files.
			var reportFullPath = localLocation + "\\" + fullId + ".clp";
			var clipboardReportThread = new Thread(
				() =>
				{
					var enc = Encoding.UTF8;
					//Begin building the Header
					var HeaderBuilder = new StringBuilder();
					HeaderBuilder.Append("<html >");
					HeaderBuilder.Append("<head>");
					//add html meta-tag for encoding
					HeaderBuilder.AppendFormat("<meta http-equiv=\"Content-Type\" content=\"text/html; charset={0}\"",
						enc.WebName);
					//add title tag
					HeaderBuilder.Append("<title>HTML clipboard</title>");
					//add style to sheet
					HeaderBuilder.Append("<style>");
					HeaderBuilder.Append(
						"table { font-size:smaller; border-collapse: collapse; margin-bottom:20px;background-color:transparent }");
					HeaderBuilder.Append("thead tr { color: #456990; }");
					HeaderBuilder.Append("th { border-top:0; margin-right:5px; vertical-align: bottom; border-bottom: 2px solid #456990; }");
					HeaderBuilder.Append("tbody td { padding:8px; vertical-align:top; border-top:1px solid #ddd; text-align:center }");
					HeaderBuilder.Append("</style>");
					//add end of header
					HeaderBuilder.Append("</head>");
					HeaderBuilder.Append("<body>");
					// This marker ends the head part, and the StartFragment offset in the
					// description header points just after it.
					HeaderBuilder.Append("<!--StartFragment-->");
					var headerString = HeaderBuilder.ToString();
					var TableHeaderBuilder = new StringBuilder();
					TableHeaderBuilder.Append("<table>");

					TableHeaderBuilder.Append("<thead>");
					//base on the number of columns in the DataTable
					TableHeaderBuilder.Append("<tr>");
					// Writes one header cell per DataTable column in column order. Then each
					// DataRow becomes a row with its cells in the same column order, each value
					// written as its ToString text.
					foreach (DataColumn column in dataTable.Columns)
					{
						TableHeaderBuilder.Append("<th>");
						TableHeaderBuilder.Append(column.ColumnName);
						TableHeaderBuilder.Append("</th>");
					}

					TableHeaderBuilder.Append("</tr>");
					TableHeaderBuilder.Append("</thead>");

					TableHeaderBuilder.Append("<tbody>");
					foreach (DataRow row in dataTable.Rows)
					{
						TableHeaderBuilder.Append("<tr>");
						foreach (DataColumn column in dataTable.Columns)
						{
							TableHeaderBuilder.Append("<td>");
							TableHeaderBuilder.Append(row[column.ColumnName].ToString());
							TableHeaderBuilder.Append("</td>");
						}

						TableHeaderBuilder.Append("</tr>");
					}

					TableHeaderBuilder.Append("</tbody>");
					TableHeaderBuilder.Append("</table>");

					var TableHeaderString = TableHeaderBuilder.ToString();

					//close fragment
					var FooterBuilder = new StringBuilder();
					FooterBuilder.Append("<!--EndFragment-->");
					//add end of body and end of html
					FooterBuilder.Append("</body>");
					FooterBuilder.Append("</html>");
					var FooterString = FooterBuilder.ToString();
					//build the entire html-block placeholders
					var dummyText = string.Format("Version:0.9\r\nStartHTML:{0:000000}\r\nEndHTML:{1:000000}\r\nStartFragment:{2:000000}\r\nEndFragment:{3:000000}\r\n", 0, 0, 0, 0);
					//calculate the actual positions
					var HEADER_LENGTH = enc.GetByteCount(dummyText);
					var HTML_HEADER_LENGTH = enc.GetByteCount(headerString.ToString());
					var TABLE_HEADER_LENGTH = enc.GetByteCount(TableHeaderString);
					var FOOTER_LENGTH = enc.GetByteCount(FooterString);
					//build cf_html header
					var text = string.Format("Version:0.9\r\nStartHTML:{0:000000}\r\nEndHTML:{1:000000}\r\nStartFragment:{2:000000}\r\nEndFragment:{3:000000}\r\n",
						HEADER_LENGTH, HEADER_LENGTH + HTML_HEADER_LENGTH + TABLE_HEADER_LENGTH + FOOTER_LENGTH, HEADER_LENGTH + HTML_HEADER_LENGTH, HEADER_LENGTH + HTML_HEADER_LENGTH + TABLE_HEADER_LENGTH)
							 + headerString
							 + TableHeaderString
							 + FooterString;
					// File.WriteAllText writes UTF-8 without a byte order mark, so the counted
					// byte offsets match the file's contents.
					File.WriteAllText(reportFullPath, text);
				});
			clipboardReportThread.SetApartmentState(ApartmentState.STA);
			clipboardReportThread.Start();
			clipboardReportThread.Join();

			return new List<string> { reportFullPath };
		}

		public override bool IsReportTypeSupported(ReportType reportType)
		{
			return reportType == ReportType.Clipboard;
		}
	}
}
