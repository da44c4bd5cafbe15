using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Processing.Processors.PerfectMatch;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.PerfectMatch
{
    /// <summary>
    /// Adds the perfect matcher to a file's converter: it reads the file's bilingual reference file (the previous
    /// version of the file) and matches the file's content against it. Perfect match is a licensed feature: without a
    /// licence that grants it nothing is added and the error is reported.
    /// </summary>
    internal static class PerfectMatchHelper
    {
        private const string PerfectMatchFeature = "AllowPerfectMatch";

        public static (PerfectMatcher, ParagraphUnitProcessor) EnsurePerfectMatchContentProcessorAdded(
            IFileTypeManager filterManager,
            ITranslatableFile translatableFile,
            IMultiFileConverter multiFileConverter,
            Action<string, Exception> reportError,
            IStudioLicense studioLicense,
            Action checkCancel)
        {
            if (studioLicense == null || !studioLicense.IsFeatureActive(PerfectMatchFeature))
            {
                reportError(StringResources.PerfectMatch_Error_NotLicensed, null);
                return (null, null);
            }

            var perfectMatcher = GetPerfectMatchContentProcessor(multiFileConverter);
            if (perfectMatcher != null)
            {
                return (perfectMatcher, null);
            }

            var referenceFilePath = translatableFile.BilingualReferenceFile.LocalFilePath;
            if (!File.Exists(referenceFilePath))
            {
                reportError(StringResources.PerfectMatch_Error_UnableToAccessReferenceFile, null);
                return (null, null);
            }

            var paragraphUnitProcessor = new ParagraphUnitProcessor();
            try
            {
                var referenceConverter = filterManager.GetConverter(referenceFilePath, null);
                referenceConverter.AddBilingualProcessor(paragraphUnitProcessor);
                checkCancel();
                referenceConverter.Parse();
            }
            catch (Exception ex) when (!(ex is CancelException))
            {
                paragraphUnitProcessor.Dispose();
                reportError(StringResources.PerfectMatch_Error_BuildExtractorError, ex);
                return (null, null);
            }

            perfectMatcher = new PerfectMatcher(paragraphUnitProcessor.ParagraphUnits,
                GetPerfectMatchSettings(translatableFile.Settings.GetSettingsGroup<PerfectMatchTaskSettings>()),
                GetAllowedQuickInsertIds());
            multiFileConverter.AddBilingualProcessor(perfectMatcher);
            return (perfectMatcher, paragraphUnitProcessor);
        }

        public static PerfectMatcher GetPerfectMatchContentProcessor(IMultiFileConverter multiFileConverter)
        {
            return multiFileConverter.GetBilingualProcessors().OfType<PerfectMatcher>().FirstOrDefault();
        }

        /// <summary>
        /// Matched segments are marked as perfect matches and locked, or (MarkAsPerfectMatchAndLock off) keep the
        /// status they had in the previous version.
        /// </summary>
        private static PerfectMatchSettings GetPerfectMatchSettings(PerfectMatchTaskSettings taskSettings)
        {
            var settings = new PerfectMatchSettings
            {
                IgnoreFormatting = taskSettings.IgnoreFormatting.Value,
                StrictDuplicateMatching = taskSettings.StrictDuplicateMatching.Value
            };
            if (!taskSettings.MarkAsPerfectMatchAndLock.Value)
            {
                settings.IgnoredConfirmationLevelsApplyPmStatus = Enum.GetValues(typeof(Garletor.Core.Globalization.ConfirmationLevel))
                    .Cast<Garletor.Core.Globalization.ConfirmationLevel>().ToList();
            }
            return settings;
        }

        /// <summary>
        /// The quick inserts a transferred translation may hold: those the file type framework knows.
        /// </summary>
        private static List<string> GetAllowedQuickInsertIds()
        {
            return Enum.GetNames(typeof(QuickInsertIds)).Where(name => name != QuickInsertIds.None.ToString()).ToList();
        }
    }
}
