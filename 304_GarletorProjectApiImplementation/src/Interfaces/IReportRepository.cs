/*
 * Declares storage for a report that is set from a file or from XML, read back as XML or a stream,
 * and written to a file path. It also returns a custom template's bytes by path.
 */
using System.IO;

namespace Garletor.ProjectApi.Implementation.Interfaces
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
