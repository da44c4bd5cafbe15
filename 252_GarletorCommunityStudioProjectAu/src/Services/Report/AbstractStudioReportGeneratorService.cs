/*
 * Writes one rendered file for each of the project's analysis reports whose language direction was
 * requested, using the XML report renderer chosen by the subclass. Each report's stored bytes are
 * decoded as UTF-8 and transformed with an XSL stylesheet embedded in an assembly. The result goes
 * to a fresh path from GetReportFilePath, and the list of written paths is returned.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.ProjectApi.Reporting;
using Garletor.ProjectApi.Reporting.XmlReporting;
using System.Reflection;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Report
{
	public abstract class AbstractStudioReportGeneratorService : AbstractReportGeneratorService
	{
		protected abstract IXmlReportRenderer Renderer { get; }

		public override IList<string> GenerateReportInternally(ReportGeneratorData reportData)
		{
			var generatedReports = new List<string>();
			foreach (var report in reportData.Project.GetAnalyseReport())
			{
				// A report matches when a requested pair's source and target codes equal the
				// report's ISO abbreviations. Pairs with a null source or target never match, and
				// a report with no matching pair produces no file.
				if (reportData.LanguagePairs.Any(pair => pair.Source?.LanguageCode == report.LanguageDirection.SourceLanguage.IsoAbbreviation && pair.Target?.LanguageCode == report.LanguageDirection.TargetLanguage.IsoAbbreviation))
				{
					var sourceLanguage = report.LanguageDirection.SourceLanguage.IsoAbbreviation;
					var targetLanguage = report.LanguageDirection.TargetLanguage.IsoAbbreviation;
					var reportFilePath = GetReportFilePath(reportData.ReportFolderPath, sourceLanguage, targetLanguage);
					var reportFormat = Renderer.ReportFormats.FirstOrDefault();
					// The report's XML is its first format, as the project keeps it.
					byte[] content = Renderer.RenderReport(System.Text.Encoding.UTF8.GetString(report.RenderReport(report.AvailableFormats.First())), GetReportDefinition(), reportFormat, null);

					// File.Create overwrites an existing file, but GetReportFilePath only hands
					// out a path that did not exist when it was checked.
					using (Stream stream = File.Create(reportFilePath))
					{
						stream.Write(content, 0, content.Length);
					}

					generatedReports.Add(reportFilePath);
				}
			}

			return generatedReports;

		}

		/// <summary>
		/// Loads the assembly by file name and uses the first manifest resource whose name ends in
		/// .xsl as the stylesheet bytes, with the assembly's full name as Uri. It runs again for
		/// every matching report. If no .xsl resource exists, the name is null and
		/// GetManifestResourceStream throws ArgumentNullException.
		/// </summary>
		private ReportDefinition GetReportDefinition()
		{
			var reportDefinition = new ReportDefinition();
			var assembly = Assembly.LoadFrom("Garletor.ProjectApi.AutomaticTasks.dll");
			var resources = assembly.GetManifestResourceNames();
			var xslResourceName = resources.FirstOrDefault(resourceName => resourceName.EndsWith(".xsl"));
			using (var xslStream = assembly.GetManifestResourceStream(xslResourceName))
			{
				reportDefinition.Uri = assembly.GetName().FullName;
				var length = (int)xslStream.Length;
				var buffer = new byte[length];
				xslStream.Read(buffer, 0, length);
				reportDefinition.Data = buffer;
			}
			return reportDefinition;
		}
	}
}
