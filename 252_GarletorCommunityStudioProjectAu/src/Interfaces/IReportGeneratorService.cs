/*
 * Contract for a single report generator: callers can check whether a ReportType is supported
 * before generating, and they get back a list of strings.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models;
using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
    public interface IReportGeneratorService
    {
		bool IsReportTypeSupported(ReportType reportType);
		IList<string> GenerateReport(ReportGeneratorData reportData);
    }
}
