/*
 * Base class for report generators. It wraps the subclass's GenerateReportInternally in error
 * logging and gives subclasses a report path that does not clash with an existing file. Subclasses
 * declare which report types they accept and which extension the path gets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NLog;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Report
{
	public abstract class AbstractReportGeneratorService : IReportGeneratorService
	{
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		public abstract IList<string> GenerateReportInternally(ReportGeneratorData reportData);
		public abstract bool IsReportTypeSupported(ReportType reportType);

		public abstract string Extension { get; }

		/// <summary>
		/// If either language is missing, the name is generatedReport.{Extension}; otherwise it is
		/// generatedReport.{source}.{target}.{Extension}. While the file exists, a counter is
		/// placed before the extension, always starting from the base name: generatedReport.xml,
		/// then generatedReport(1).xml, then generatedReport(2).xml. Only existence is checked
		/// here; no file is created.
		/// </summary>
		protected string GetReportFilePath(
			string reportFolderPath,
			string sourceLanguage = "",
			string targetLanguage = "")
		{
            var baseFileName = string.IsNullOrEmpty(sourceLanguage) || string.IsNullOrEmpty(targetLanguage)
				? $"generatedReport.{Extension}"
				: $"generatedReport.{sourceLanguage}.{targetLanguage}.{Extension}";

			var reportFilePath = Path.Combine(reportFolderPath, baseFileName);

			var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(reportFilePath);
			var extension = Path.GetExtension(reportFilePath);
			var counter = 0;
			while (File.Exists(reportFilePath))
			{
				counter++;
				var formatedFileName = $"{fileNameWithoutExtension}({counter})";
				reportFilePath = Path.Combine(reportFolderPath, $"{formatedFileName}{extension}");
			}

			return reportFilePath;
		}

		public IList<string> GenerateReport(ReportGeneratorData reportData)
		{
			IList<string> reports = new List<string>();
			try
			{
				reports = GenerateReportInternally(reportData);
			}
			catch (Exception e)
			{
				// The error is logged with the method name and rethrown with a bare throw, so
				// callers still get the original exception and stack trace.
				_logger.Error($"{System.Reflection.MethodBase.GetCurrentMethod().Name} \n {e}");
				throw;
			}

			return reports;
		}
	}
}
