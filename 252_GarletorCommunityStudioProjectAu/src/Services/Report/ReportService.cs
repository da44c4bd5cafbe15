/*
 * Turns a GenerateReport request into report files. It opens the application's first projects
 * provider and imports the project from the request's local path. It then passes a
 * ReportGeneratorData holding the request's settings to the injected report generator and returns
 * that generator's file paths. The project is imported again on every call.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Report
{
    public class ReportService : IReportService
    {
        private readonly IReportGeneratorService _reportGeneratorService;
        private readonly IApplication _application;

        public ReportService(IReportGeneratorService reportGeneratorService, IApplication application)
        {
            _reportGeneratorService = reportGeneratorService;
            _application = application;
        }

        public IList<string> Generate(GenerateReport reportData)
        {
            // The provider used is the first one in AllProjectsProviders, so its order decides
            // which provider imports the project.
            var projectsProviderInfo = _application.AllProjectsProviders.FirstOrDefault();
            var projectsProvider = _application.GetProjectsProvider(projectsProviderInfo);
            var project = projectsProvider.ImportProject(reportData.ProjectLocalPath);

            var analysisReportData = new ReportGeneratorData
            {
                Project = project,
                ReportFolderPath = reportData.ReportFolderPath,
                Type = reportData.Type,
                DisplayType = reportData.DisplayType,
                UnitType = reportData.UnitType,
                LanguagePairs = reportData.LanguagePairs,
            };

            return _reportGeneratorService.GenerateReport(analysisReportData);
        }
    }
}
