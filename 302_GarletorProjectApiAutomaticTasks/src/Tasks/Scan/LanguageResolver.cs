using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Scan
{
    /// <summary>
    /// Checks the languages detected in a file against the project. A false result means the file
    /// is rejected, and the reason is passed to reportMessage.
    /// </summary>
    public class LanguageResolver
    {
        public bool CheckSourceLanguage(
            SniffInfo sniffInfo,
            Language projectSourceLanguage,
            Action<string, MessageLevel> reportMessage)
        {
            // A missing detection result is an error. By contrast, a detection with level None
            // passes the checks below.
            if (sniffInfo.DetectedSourceLanguage == null)
            {
                reportMessage(StringResources.Error_BilingualFilesWithNoSourceLanguage, MessageLevel.Error);
                return false;
            }

            // Only verify that the source and target languages detected are not the same for bilingual files.
            // For some monolingual file formats, it is possible that the source and target language detected are the same (eg. IDML).
            if (sniffInfo.DetectedSourceLanguage.Second != DetectionLevel.None)
            {
                // Rejects only when the detected source, the detected target and the project
                // source are all the same language, with both detections above None.
                if (sniffInfo.DetectedTargetLanguage is { Second: not DetectionLevel.None }
                    && sniffInfo.DetectedSourceLanguage.First.Equals(sniffInfo.DetectedTargetLanguage.First)
                    && sniffInfo.DetectedSourceLanguage.First.Equals(projectSourceLanguage))
                {
                    reportMessage(
                        string.Format(
                            StringResources.Error_BilingualFilesWithSameSourceAndTargetLanguage,
                            sniffInfo.DetectedSourceLanguage.First.DisplayName),
                        MessageLevel.Error);
                    return false;
                }
            }

            // An explicit source language must match exactly. Weaker detections only need to be
            // compatible.
            if (sniffInfo.DetectedSourceLanguage.Second == DetectionLevel.Explicit &&
                !sniffInfo.DetectedSourceLanguage.First.Equals(projectSourceLanguage))
            {
                reportMessage(
                    string.Format(
                        StringResources.Error_DifferentSourceLanguage,
                        sniffInfo.DetectedSourceLanguage.First.DisplayName),
                    MessageLevel.Error);
                return false;
            }

            // Detection from character coding or heuristics is fuzzy, so only cultural
            // compatibility is required.
            if ((sniffInfo.DetectedSourceLanguage.Second == DetectionLevel.CharacterCoding ||
                 sniffInfo.DetectedSourceLanguage.Second == DetectionLevel.Heuristic) &&
                !CultureInfoExtensions.AreCompatible(
                    sniffInfo.DetectedSourceLanguage.First.CultureInfo,
                    projectSourceLanguage.CultureInfo))
            {
                reportMessage(
                    string.Format(
                        StringResources.Error_DifferentSourceLanguage,
                        sniffInfo.DetectedSourceLanguage.First.DisplayName),
                    MessageLevel.Error);
                return false;
            }

            return true;
        }

        public bool CheckTargetLanguage(
            SniffInfo sniffInfo,
            Language[] projectTargetLanguages,
            ITranslatableFile translatableFile,
            Action<string, MessageLevel> reportMessage)
        {
            // For some monolingual file formats, it is possible will have no target language (e.g. WSXZ file type is always has no target language and automatically created target file). 
            if (sniffInfo.DetectedTargetLanguage == null)
            {
                return true;
            }

            if (sniffInfo.DetectedTargetLanguage.Second == DetectionLevel.Explicit)
            {
                // Array.Resize replaces the local reference only. The caller's array stays empty,
                // and the detected language then passes the IndexOf check.
                if (projectTargetLanguages.Length == 0)
                {
                    // No target languages in the project yet, we accept the one given by the file
                    Array.Resize(ref projectTargetLanguages, 1);
                    projectTargetLanguages[0] = sniffInfo.DetectedTargetLanguage.First;
                }
                // An explicit target must equal a project target exactly. A mismatch is only a
                // warning but still rejects the file.
                if (Array.IndexOf(projectTargetLanguages, sniffInfo.DetectedTargetLanguage.First) == -1)
                {
                    // The project doesn't have this language
                    reportMessage(
                        string.Format(
                            StringResources.Error_BilingualFilesWithDifferentTargetLanguage,
                            sniffInfo.DetectedTargetLanguage.First.DisplayName),
                        MessageLevel.Warning);
                    return false;
                }
                // The project targets this language
                translatableFile.SpecificTargetLanguages = new[] { sniffInfo.DetectedTargetLanguage.First };
            }
            else if (sniffInfo.DetectedTargetLanguage.Second != DetectionLevel.None)
            {
                // Check if the target language detected is compatible with one of the target languages defined in the project;
                // otherwise there will be an exception and translatableFile will not be deployed
                bool compatible = false;
                // For unsupported cultures the region-neutral name is compared with ordinal
                // case-insensitive matching. For supported cultures that result is replaced by
                // AreCompatible.
                bool supportedLanguage = sniffInfo.DetectedTargetLanguage.First.IsSupported;

                var detectedCode = new CultureCode(sniffInfo.DetectedTargetLanguage.First.IsoAbbreviation);
                string detectedNeutral = detectedCode.RegionNeutralName.ToLowerInvariant();

                foreach (Language projectTargetLanguage in projectTargetLanguages)
                {
                    var projetTargetCode = new CultureCode(projectTargetLanguage.CultureInfo.Name);
                    string projectPartnerNeutral = projetTargetCode.RegionNeutralName.ToLowerInvariant();

                    var compare = (string.CompareOrdinal(projectPartnerNeutral, detectedNeutral) == 0);
                    // we need to check the IsSupported property of the CultureInfo as we may not be able to get exact language matching in case of unsupported cultures.
                    if (supportedLanguage)
                    {
                        compare = CultureInfoExtensions.AreCompatible(sniffInfo.DetectedTargetLanguage.First.CultureInfo, projectTargetLanguage.CultureInfo);
                    }
                    if (compare)
                    {
                        // A match on an unsupported culture rejects the file rather than accepting
                        // it.
                        if (supportedLanguage)
                        {
                            compatible = true;
                            break;
                        }
                        reportMessage(
                            StringResources.Error_BilingualFilesWithInvalidTargetLanguage,
                            MessageLevel.Warning);
                        return false;
                    }
                }
                if (!compatible)
                {
                    reportMessage(
                        string.Format(
                            StringResources.Error_BilingualFilesWithDifferentTargetLanguage,
                            sniffInfo.DetectedTargetLanguage.First.DisplayName),
                        MessageLevel.Warning);
                    return false;
                }
                // Pins the file to the detected language, which may differ in region from the
                // project language it matched.
                translatableFile.SpecificTargetLanguages = new[] { sniffInfo.DetectedTargetLanguage.First };
            }
            return true;
        }
    }
}
