/*
 * Builds the analysis task's XML report in the document the base class keeps in _xmlDom. Each file
 * result becomes a counts element handed to AddFileStatistics under the root element. A merged
 * file also gets a "mergedFiles" child with one counts element per original file, and the batch
 * total sits in its own element. WordCounts feeds every counts element: one child per match
 * category, then one per fuzzy band. Settings become yes/no attributes on a "settings" element
 * under the task info element, and elements appear in the order the Add methods are called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
	/// <summary>
	/// Builds the XML report for the analysis task: one element per file with its counts by match
	/// category and fuzzy band, nested elements for merged files, a batch total and the settings.
	/// </summary>
	public class AnalysisTaskReport : AbstractTaskReport
	{
		/// <summary>
		/// Every boolean setting is written with these two values, never as true/false.
		/// </summary>
		private const string YesValue = "yes";
		private const string NoValue = "no";

		public AnalysisTaskReport(ILanguageDirection languageDirection) : base("analyse", StringResources.AnalysisReport_Description, languageDirection)
		{
		}

		public void AddFileResult(string projectFilename, Guid projectFileGuid, WordCounts counts)
		{
			XmlElement statsElement = _xmlDom.CreateElement(Name);
			AddCounts(statsElement, counts);
			AddFileStatistics(_xmlDom.DocumentElement, projectFilename, projectFileGuid, statsElement, false);
		}

		/// <summary>
		/// Totals for the merged file come first, then one child per original file, which are not
		/// project files of their own.
		/// </summary>
		public void AddMergedFileResults(string projectFilename, Guid projectFileGuid, WordCounts totalCounts, IList<FileWordCounts> fileWordCounts)
		{
			XmlElement statsElement = _xmlDom.CreateElement(Name);
			AddCounts(statsElement, totalCounts);

			XmlElement mergedFileElement = _xmlDom.CreateElement("mergedFiles");
			// Each original file gets its own counts element so the report can show both the
			// merged totals and every part.
			foreach (FileWordCounts fileCounts in fileWordCounts)
			{
				XmlElement fileStatsElement = _xmlDom.CreateElement(Name);
				AddCounts(fileStatsElement, fileCounts);
				AddFileStatistics(mergedFileElement, fileCounts.Filename, Guid.Empty, fileStatsElement, true);
			}

			// The file's element exists only once AddFileStatistics returns it, so the prepared
			// "mergedFiles" element is attached afterwards and follows the merged file's own
			// counts.
			XmlElement fileElement = AddFileStatistics(_xmlDom.DocumentElement, projectFilename, projectFileGuid, statsElement, false);
			fileElement.AppendChild(mergedFileElement);
		}

		public void AddBatchResult(WordCounts batchTotalWordCounts)
		{
			// The batch total is appended to the root after the file elements that were added
			// before this call.
			XmlElement batchTotalElement = _xmlDom.CreateElement(TaskReportXmlConstants.BatchTotal);
			XmlElement statsElement = _xmlDom.CreateElement(Name);
			AddCounts(statsElement, batchTotalWordCounts);

			batchTotalElement.AppendChild(statsElement);
			_xmlDom.DocumentElement.AppendChild(batchTotalElement);
		}

		/// <summary>
		/// One element for each category, then one for each fuzzy band (TM and internal) named by
		/// the band's range.
		/// </summary>
		private void AddCounts(XmlElement statsElement, WordCounts counts)
		{
			AddResultElement(statsElement, "perfect", counts.Perfect);
			AddResultElement(statsElement, "inContextExact", counts.InContextExact);
			AddResultElement(statsElement, "exact", counts.Exact);
			AddResultElement(statsElement, "locked", counts.Locked);
			AddResultElement(statsElement, "crossFileRepeated", counts.CrossFileRepetitions);
			AddResultElement(statsElement, "repeated", counts.InternalRepetitions);
			// Total is a sum computed on each read of WordCounts.Total, so it reflects every
			// category and band at the time the report is built.
			AddResultElement(statsElement, "total", counts.Total);
			AddResultElement(statsElement, "new", counts.New);
			// Both band lists are built from the same project bands, so "fuzzy" and
			// "internalFuzzy" elements come in matching ranges.
			AddBandElements(statsElement, "fuzzy", counts.Fuzzy);
			AddBandElements(statsElement, "internalFuzzy", counts.InternalFuzzy);
		}

		private void AddBandElements(XmlElement statsElement, string name, Helpers.FuzzyCountDataExtended[] bands)
		{
			foreach (var band in bands)
			{
				AddResultElement(statsElement, name, band);
				// The element just written is taken as the last child, which holds only while
				// AddResultElement appends exactly one element at the end.
				var element = (XmlElement)statsElement.LastChild;
				// For a band from 75 to 84 this gives min="75" and max="84"; the invariant culture
				// keeps the digits the same whatever the machine's locale.
				AddAttribute(element, "min", band.Band.MinimumMatchValue.ToString(CultureInfo.InvariantCulture));
				AddAttribute(element, "max", band.Band.MaximumMatchValue.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Adds all settings to the Xml report
		/// </summary>
		internal void AddSettings(AnalysisTaskSettings analysisSettings, TranslationMemorySettings tmSettings, FuzzyMatchRepairSettings fuzzyMatchRepairSettings,
			SourceContentSettings sourceContentSettings, BatchProcessingGeneralSettings batchProcessingGeneralSettings)
		{
			XmlElement settingsElement = _xmlDom.CreateElement("settings");
			AddAttribute(settingsElement, "reportCrossFileRepetitions", analysisSettings.ReportCrossFileRepetitions ? YesValue : NoValue);
			AddAttribute(settingsElement, "reportInternalFuzzyMatchLeverage", analysisSettings.ReportInternalFuzzyMatchLeverage ? YesValue : NoValue);
			AddAttribute(settingsElement, "reportLockedSegments", analysisSettings.ReportLockedSegmentsSeparately ? YesValue : NoValue);
			AddAttribute(settingsElement, "excludeLockedSegments", analysisSettings.ExcludeLockedSegments ? YesValue : NoValue);
			// The shared translation memory and source content attributes go between the analysis
			// flags and the fuzzy match repair flag, which fixes their order in the element.
			base.AddSettings(settingsElement, tmSettings, sourceContentSettings);
			AddAttribute(settingsElement, "enableFuzzyMatchRepair", fuzzyMatchRepairSettings.BatchProcessingEnabled ? YesValue : NoValue);
			AddSettings(settingsElement, batchProcessingGeneralSettings);
			GetTaskInfoElement().AppendChild(settingsElement);
		}
	}
}
