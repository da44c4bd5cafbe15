/*
 * Declares access to a report: its XML, a download stream or a download to a file, saving raw
 * report bytes, and reading custom template bytes by path.
 */
using System.IO;

namespace Garletor.ProjectApi
{
	public interface IReportRepository
	{
		void DownloadReport(string targetFilePath);
		byte[] GetCustomTemplate(string path);
		Stream GetReportDownloadStream();
		string GetReportXml();
		void SaveAs(string targetFilePath, byte[] report);
		void SetReportFile(string reportFile);
		void SetReportXml(string reportXml);
	}
}
