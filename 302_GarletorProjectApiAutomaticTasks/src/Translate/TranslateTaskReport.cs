/*
 * Builds the XML report for the translate task by adding elements to the report's XML document.
 * Per-file results, merged-file results and a batch total each become a statistics element holding
 * five counts. Settings and translation providers go under the task info element.
 * ApplyMachineTranslation must be set before AddTranslationProviderInfo, because it decides
 * whether machine translation providers are listed. Boolean settings are written as "yes" or "no"
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.Translate
{
	public class TranslateTaskReport : AbstractTaskReport
	{
		private const string YesValue = "yes";
		private const string NoValue = "no";

		private bool _applyMachineTranslation;

		public TranslateTaskReport(ILanguageDirection languageDirection) : base("translate", StringResources.TranslateReport_Description, languageDirection)
		{
		}

		/// <summary>
		/// Write-only flag that defaults to false, so machine translation providers are left out of
		/// the report unless it is set.
		/// </summary>
		public bool ApplyMachineTranslation
		{
			set { _applyMachineTranslation = value; }
		}

		/// <summary>
		/// Adds one file's counts as a statistics element attached to the document root.
		/// </summary>
		public void AddFileResult(string projectFilename, Guid projectFileGuid, TranslateCounts counts)
		{
			XmlElement statsElement = _xmlDom.CreateElement(Name);
			AddCounts(statsElement, counts);
			AddFileStatistics(_xmlDom.DocumentElement, projectFilename, projectFileGuid, statsElement, false);
		}

		/// <summary>
		/// Records a merged file: its totals, plus a mergedFiles child with one statistics entry
		/// per source file. Each entry is added with an empty GUID and the merged flag set.
		/// </summary>
		public void AddMergedFileResults(string projectFilename, Guid projectFileGuid, TranslateCounts totalCounts, List<FileTranslateCounts> fileWordCounts)
		{
			XmlElement statsElement = _xmlDom.CreateElement(Name);
			AddCounts(statsElement, totalCounts);

			XmlElement mergedFileElement = _xmlDom.CreateElement("mergedFiles");
			foreach (FileTranslateCounts fileCounts in fileWordCounts)
			{
				XmlElement fileStatsElement = _xmlDom.CreateElement(Name);
				AddCounts(fileStatsElement, fileCounts);
				AddFileStatistics(mergedFileElement, fileCounts.Filename, Guid.Empty, fileStatsElement, true);
			}

			XmlElement documentElement = _xmlDom.DocumentElement;
			XmlElement fileElement = AddFileStatistics(documentElement, projectFilename, projectFileGuid, statsElement, false);
			// The mergedFiles element is filled before it is attached, and it goes under the
			// merged file's own element rather than under the root.
			fileElement.AppendChild(mergedFileElement);
		}

		/// <summary>
		/// Wraps the batch-wide totals in a batch total element appended to the document root.
		/// </summary>
		public void AddBatchResult(TranslateCounts batchTotalWordCounts)
		{
			XmlElement batchTotalElement = _xmlDom.CreateElement(TaskReportXmlConstants.BatchTotal);
			XmlElement statsElement = _xmlDom.CreateElement(Name);
			AddCounts(statsElement, batchTotalWordCounts);

			batchTotalElement.AppendChild(statsElement);
			_xmlDom.DocumentElement.AppendChild(batchTotalElement);
		}

		public override void AddTranslationProviderInfo(ProjectCascade projectCascade)
		{
			// A provider is listed only when its entry, entry data and provider item are all
			// present. It must also not be machine translation, unless machine translation is
			// applied. Normal search must be on for it, and its name must be non-empty.
			foreach (ProjectCascadeEntry cascadeEntry in projectCascade.CascadeEntries)
			{
				if (cascadeEntry != null
         && cascadeEntry.ProjectCascadeEntryData != null
         && cascadeEntry.ProjectCascadeEntryData.TranslationProviderItem != null)
				{
					if (cascadeEntry.ProjectCascadeEntryData.TranslationProviderItem.GetTranslationMethod() != Garletor.LanguagePlatform.TranslationMethod.MachineTranslation
							 || _applyMachineTranslation)
					{
						if (cascadeEntry.ProjectCascadeEntryData.ProjectCascadeEntryItem.PerformNormalSearch)
						{
							string providerName = LanguageDirectionHelper.GetTranslationProviderName(cascadeEntry.ProjectCascadeEntryData.TranslationProviderItem);
							if (!String.IsNullOrEmpty(providerName))
							{
								XmlElement tmElement = _xmlDom.CreateElement(TaskReportXmlConstants.TranslationProvider);
								AddAttribute(tmElement, "name", providerName);
								GetTaskInfoElement().AppendChild(tmElement);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the inserted, updated, copy-source, unchanged and total counts as result
		/// elements, in that order.
		/// </summary>
		private void AddCounts(XmlElement statsElement, TranslateCounts counts)
		{
			AddResultElement(statsElement, "inserted", counts.Inserted);
			AddResultElement(statsElement, "updated", counts.Updated);
			AddResultElement(statsElement, "copySource", counts.CopySource);
			AddResultElement(statsElement, "unchanged", counts.Unchanged);
			AddResultElement(statsElement, "total", counts.Total);
		}

		/// <summary>
		/// Adds all settings to the Xml report
		/// </summary>
		internal void AddSettings(TranslationMemorySettings tmSettings, TranslateTaskSettings translateTaskSettings, FuzzyMatchRepairSettings fuzzyMatchRepairSettings,
			SourceContentSettings sourceContentSettings, BatchProcessingGeneralSettings batchProcessingGeneralSettings)
		{
			XmlElement settingsElement = _xmlDom.CreateElement("settings");
			// The base settings come first, then the translate and fuzzy repair settings, then the
			// general batch settings. All of them become attributes of one settings element.
			base.AddSettings(settingsElement, tmSettings, sourceContentSettings);
			AddSettings(settingsElement, translateTaskSettings, fuzzyMatchRepairSettings);
			AddSettings(settingsElement, batchProcessingGeneralSettings);
			GetTaskInfoElement().AppendChild(settingsElement);
		}

		/// <summary>
		/// Adds the settings that correspond with the Translate settings
		/// </summary>
		private void AddSettings(XmlElement settingsElement, TranslateTaskSettings translateTaskSettings, FuzzyMatchRepairSettings fuzzyMatchRepairSettings)
		{
			// The match score uses the invariant culture so that the attribute reads the same on
			// every locale.
			AddAttribute(settingsElement, "minimumMatchScore", translateTaskSettings.MinimumMatchScore.Value.ToString(CultureInfo.InvariantCulture));

			// Any mode other than the two checked below is reported as alwaysOverwrite.
			string translationOverwriteMode = "alwaysOverwrite";
			if (translateTaskSettings.TranslationOverwriteMode == TranslationUpdateMode.KeepExisting)
			{
				translationOverwriteMode = "keepExisting";
			}
			else if (translateTaskSettings.TranslationOverwriteMode == TranslationUpdateMode.OverwriteOnlyIfGreater)
			{
				translationOverwriteMode = "overwriteOnlyIfBetter";
			}
			AddAttribute(settingsElement, "translationOverwriteMode", translationOverwriteMode);

			AddAttribute(settingsElement, "confirm100Matches", translateTaskSettings.ConfirmAfterApplyingExactMatch ? YesValue : NoValue);
			AddAttribute(settingsElement, "confirmContextMatches", translateTaskSettings.ConfirmAfterApplyingInContextExactMatch ? YesValue : NoValue);
			AddAttribute(settingsElement, "lockContextMatches", translateTaskSettings.LockContextMatchSegments ? YesValue : NoValue);
			AddAttribute(settingsElement, "lock100Matches", translateTaskSettings.LockExactMatchSegments ? YesValue : NoValue);

			// retrieve them from the task settings
			AddAttribute(settingsElement, "enableFuzzyMatchRepair", fuzzyMatchRepairSettings.BatchProcessingEnabled ? YesValue : NoValue);
			// These sub-options report "yes" only when fuzzy match repair is enabled for batch
			// processing. For example, UseTermbases set to true with batch processing off gives
			// "no".
			AddAttribute(settingsElement, "enableMtFuzzyMatchRepair", fuzzyMatchRepairSettings.BatchProcessingEnabled && fuzzyMatchRepairSettings.UseMachineTranslation ? YesValue : NoValue);
			AddAttribute(settingsElement, "enableTermbasesFuzzyMatchRepair", fuzzyMatchRepairSettings.BatchProcessingEnabled && fuzzyMatchRepairSettings.UseTermbases ? YesValue : NoValue);
		}
	}
}
