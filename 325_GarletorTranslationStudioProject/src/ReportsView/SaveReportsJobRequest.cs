/*
 * Execute creates the target folder, then for each report picks a free file name with
 * GetNextReportFilePath and calls SaveAs, reporting progress before each save and 100 after the
 * last one. File-system access goes through the injected directory, path and file abstractions,
 * except Path.GetFileName for the progress text. Saved paths collect in ReportFilePaths in report
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
    /// <summary>
    /// Foreground job, reporting its progress, that saves each report into one folder in a single format,
    /// giving every report a unique file name.
    /// </summary>
    internal class SaveReportsJobRequest : AbstractJobRequest
    {
        private readonly IReport[] _reports;
        private readonly string _targetLocation;
        private readonly ReportFormat _reportFormat;
        private readonly IDirectory _directory;
        private readonly IPath _path;
        private readonly IFile _file;

        /// <summary>
        /// Each path is added only after its SaveAs returns, so if a save throws, the list holds
        /// just the reports saved before it.
        /// </summary>
        public List<string> ReportFilePaths { get; } = new List<string>();

        public SaveReportsJobRequest(
            IReport[] reports, 
            string targetLocation, 
            ReportFormat reportFormat,
            IDirectory directory,
            IPath path,
            IFile file) 
                : base(StringResources.SaveReportsJobRequest, reportsProgress: true)
        {
            _reports = reports;
            _targetLocation = targetLocation;
            _reportFormat = reportFormat;
            _directory = directory;
            _path = path;
            _file = file;

            //Force the task to be foreground 
            IsBackground = false;
        }

        public override void Execute(IJobExecutionContext context)
        {
            _directory.CreateDirectory(_targetLocation);

            // Progress before report k (counting from 0) is round(k * 100 / count): with 3 reports
            // that is 0, 33 and 67, then 100 after the loop. With no reports this is Infinity, but
            // the loop never runs and only 100 is reported.
            var percentIncrement = 100.0 / _reports.Length;

            var percentValue = 0;
            foreach (var report in _reports)
            {
                var reportFilePath = GetNextReportFilePath(_targetLocation, report.TaskTemplate.Name, report.LanguageDirection, _reportFormat);
                context.ReportProgress((int)Math.Round(percentIncrement * percentValue), Path.GetFileName(reportFilePath));

                report.SaveAs(reportFilePath, _reportFormat);
                ReportFilePaths.Add(reportFilePath);

                percentValue++;
            }
            context.ReportProgress(100);
        }

        /// <summary>
        /// Tries the plain name first, then appends (1), (2) and so on until no file exists at the
        /// path; name "Report", languages "en" and "fr" and extension ".html" give "Report
        /// en_fr.html", then "Report en_fr(1).html". Without a language direction the first try is
        /// "Report .html". Each report is saved before the next name is chosen, so duplicates
        /// within one batch also get numbered.
        /// </summary>
        private string GetNextReportFilePath(
            string reportsDirectory, 
            string reportName, 
            ILanguageDirection languageDirection, 
            ReportFormat format)
        {
            var i = 0;
            string reportFilePath;
            var fileExtension = format.DefaultFileExtension.TrimStart('.');
            do
            {
                if (languageDirection != null)
                {
                    reportFilePath = string.Format("{0} {1}_{2}{3}.{4}"
                        , reportName
                        , languageDirection.SourceLanguage.IsoAbbreviation
                        , languageDirection.TargetLanguage.IsoAbbreviation
                        , (i > 0) ? "(" + i + ")" : ""
                        , fileExtension);
                }
                else
                {
                    reportFilePath = string.Format("{0} {1}.{2}"
                        , reportName
                        , (i > 0) ? "(" + i + ")" : ""
                        , fileExtension);
                }
                reportFilePath = _path.Combine(reportsDirectory, reportFilePath);
                i++;
            }
            while (_file.Exists(reportFilePath));
            return reportFilePath;
        }
    }
}
